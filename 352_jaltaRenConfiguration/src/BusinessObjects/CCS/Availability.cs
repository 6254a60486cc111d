/*
 * Maps one weekly availability slot for an employee (employee, day of week, start and end time of
 * day) onto the table tblCCS_EmployeeAvailability through the Entity base. The static constructor
 * sets the table name, copies field names into the base property set and registers converters so
 * DayOfWeek is stored as a byte and both times as long tick counts. Rows are read through
 * LoadFields, and written through AdditionalParams and InsertUpdateQueryPreOp. Deletion, equality,
 * hashing and the id value all use the same three values: employee, day and start time.
 * AvailabilityCollection loads these entities from a data reader against the same table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using Csla.Validation;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    using jaltaRen.Configuration.BusinessObjects.Properties;

    [Serializable()]
    public class Availability : Entity<Availability>
    {
        /// <summary>
        /// Holds the registered property descriptors for Availability and a name-keyed lookup of
        /// them that is built once on demand.
        /// </summary>
        public static class Properties
        {
            #region Init

            /// <summary>
            /// Instance kept only so GetAll can reach FieldManager's list of registered properties.
            /// </summary>
            private static Availability local;

            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            private readonly static Object sync = new Object();
            private readonly static Object lLookupSync = new Object();

            /// <summary>
            /// Creates the instance on first access, inside a lock on sync, and returns the same
            /// instance afterwards.
            /// </summary>
            private static Availability Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Availability();
                        }
                    }
                    return local;
                }
            }

            #endregion

            #region Registration

            #region Default Properties

            /// <summary>
            /// The default properties register an empty FieldName; SupportsLastModified reads
            /// LastModified.FieldName, so with this registration it returns false.
            /// </summary>
            public static readonly Csla.PropertyInfo<DateTime> Created = (Csla.PropertyInfo<DateTime>)Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(Availability), new Csla.PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), Csla.RelationshipTypes.LazyLoad) { FieldName = "", FieldType = typeof(DateTime) });
            public static readonly Csla.PropertyInfo<DateTime> LastModified = (Csla.PropertyInfo<DateTime>)Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(Availability), new Csla.PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), Csla.RelationshipTypes.LazyLoad) { FieldName = "", FieldType = typeof(DateTime) });
            public static readonly Csla.PropertyInfo<string> CreatedBy = (Csla.PropertyInfo<string>)Csla.Core.BusinessBase.RegisterProperty<string>(typeof(Availability), new Csla.PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, Csla.RelationshipTypes.LazyLoad) { FieldName = "", FieldType = typeof(string) });
            public static readonly Csla.PropertyInfo<string> LastModifiedBy = (Csla.PropertyInfo<string>)Csla.Core.BusinessBase.RegisterProperty<string>(typeof(Availability), new Csla.PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, Csla.RelationshipTypes.LazyLoad) { FieldName = "", FieldType = typeof(string) });
            public static readonly Csla.PropertyInfo<string> Name = (Csla.PropertyInfo<string>)Csla.Core.BusinessBase.RegisterProperty<string>(typeof(Availability), new Csla.PropertyInfo<string>("Name", Resources.Name, string.Empty, Csla.RelationshipTypes.LazyLoad) { FieldName = "", FieldType = typeof(string) });
            /// <summary>
            /// ID is the only default property registered with an empty display name instead of a
            /// resource string.
            /// </summary>
            public static readonly Csla.PropertyInfo<Guid> ID = (Csla.PropertyInfo<Guid>)Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(Availability), new Csla.PropertyInfo<Guid>("ID", "", default(Guid), Csla.RelationshipTypes.LazyLoad) { FieldName = "", FieldType = typeof(Guid) });


            #endregion

            public static readonly Csla.PropertyInfo<Guid> EmployeeID
                = (Csla.PropertyInfo<Guid>)Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(Availability), new Csla.PropertyInfo<Guid>("EmployeeID", Resources.EmployeeID, default(Guid), Csla.RelationshipTypes.LazyLoad) { FieldName = "EmployeeID", FieldType = typeof(Guid) });
           
            /// <summary>
            /// Registered with FieldType byte and default Sunday; the byte converter added in the
            /// static constructor does the enum-to-column mapping.
            /// </summary>
            public static readonly Csla.PropertyInfo<DayOfWeek> DayOfWeek
                = (Csla.PropertyInfo<DayOfWeek>)Csla.Core.BusinessBase.RegisterProperty<DayOfWeek>(typeof(Availability), new Csla.PropertyInfo<DayOfWeek>("DayOfWeek", "DayOfWeek", System.DayOfWeek.Sunday, Csla.RelationshipTypes.LazyLoad) { FieldName = "DayOfWeek", FieldType = typeof(byte) });
            

            /// <summary>
            /// Stored as a long; the static constructor registers a Ticks-based converter for it.
            /// </summary>
            public static readonly Csla.PropertyInfo<TimeSpan> StartTimeOfDay
                = (Csla.PropertyInfo<TimeSpan>)Csla.Core.BusinessBase.RegisterProperty<TimeSpan>(typeof(Availability), new Csla.PropertyInfo<TimeSpan>("StartTimeOfDay", "StartTimeOfDay", default(TimeSpan), Csla.RelationshipTypes.LazyLoad) { FieldName = "StartTimeOfDay", FieldType = typeof(long) });
            
            public static readonly Csla.PropertyInfo<TimeSpan> EndTimeOfDay
                = (Csla.PropertyInfo<TimeSpan>)Csla.Core.BusinessBase.RegisterProperty<TimeSpan>(typeof(Availability), new Csla.PropertyInfo<TimeSpan>("EndTimeOfDay", "EndTimeOfDay", default(TimeSpan), Csla.RelationshipTypes.LazyLoad) { FieldName = "EndTimeOfDay", FieldType = typeof(long) });


            /// <summary>
            /// Registered with an empty FieldName, and this class declares no instance property
            /// that uses it.
            /// </summary>
            public static readonly Csla.PropertyInfo<Guid> SiteRefId
                = (Csla.PropertyInfo<Guid>)Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(Availability), new Csla.PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), Csla.RelationshipTypes.LazyLoad) { FieldName = "", FieldType = typeof(Guid) });


            #endregion

            /// <summary>
            /// Copies this entity's Name and ID field names (empty here) onto the shared
            /// Entity&lt;Availability&gt; descriptors; the static constructor calls it before any
            /// converter is registered.
            /// </summary>
            internal static void Initialize()
            {
                Entity<Availability>.Properties.Name.FieldName = Name.FieldName;
                Entity<Availability>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Uses the Dictionary indexer, so an unregistered name throws KeyNotFoundException
            /// rather than returning null.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Fills the lookup once under lLookupSync and returns that same dictionary on later
            /// calls; if two properties share a name, the later one overwrites the earlier.
            /// </summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        // Reading Local here creates the helper Availability instance if it does
                        // not exist yet.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });

                    }
                }
                return mPropInfoLookup;
            }
        }

        /// <summary>
        /// Used only by Properties.Local to obtain an instance for field-manager access.
        /// </summary>
        private Availability() : base() { }

        /// <summary>
        /// Sets the table name first, then aligns the base field names, then registers converters;
        /// for example Wednesday is stored as byte 3, and 09:00 is stored as 324000000000 ticks and
        /// read back through TicksToTimespan.
        /// </summary>
        static Availability()
        {
            Entity<Availability>.SetTableName("tblCCS_EmployeeAvailability");
            Availability.Properties.Initialize();
            PropertyConverter pvConv = PropertyConverter.GetInstance();
            pvConv.Register<DayOfWeek, byte>(Properties.DayOfWeek, aDay => (byte)aDay, aValue => (DayOfWeek)aValue);
            pvConv.Register<TimeSpan, long>(Properties.StartTimeOfDay, aTimeSpan => aTimeSpan.Ticks, TicksToTimespan);
            pvConv.Register<TimeSpan, long>(Properties.EndTimeOfDay, aTimeSpan => aTimeSpan.Ticks, TicksToTimespan);
        }

        internal Availability(Guid id) : base(id) { }

        public Availability(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        #region Entity Properties

        /// <summary>
        /// Each of these overrides passes straight through to the base and only adds a metadata
        /// attribute with an empty field name.
        /// </summary>
        [PropertyMetadataAttribute("")]
        public override DateTime Created
        {
            get { return base.Created; }
            set { base.Created = value;}
        }

        [PropertyMetadataAttribute("")]
        public override DateTime LastModified
        {
            get { return base.LastModified;}
            set { base.LastModified = value; }
        }

        [PropertyMetadataAttribute("")]
        public override string CreatedBy
        {
            get { return base.CreatedBy; }
            set { base.CreatedBy = value; }
        }

        [PropertyMetadataAttribute("")]
        public override string LastModifiedBy
        {
            get { return  base.LastModifiedBy; }
            set { base.LastModifiedBy = value; }
            
        }

        [PropertyMetadataAttribute("")]
        public override string Name
        {
            get { return  base.Name; }
            set { base.Name = value; }
           
        }

        /// <summary>
        /// ID has no setter here; LoadFields assigns it through SetId.
        /// </summary>
        [PropertyMetadataAttribute("")]
        public override Guid ID
        {
            get { return base.ID;}
        }
        #endregion

        /// <summary>
        /// EmployeeID goes through SetPropertyValue, whereas the day and time properties below
        /// raise PropertyHasChanged by hand.
        /// </summary>
        private Guid mEmployeeID;
        [PropertyMetadataAttribute("EmployeeID")]
        public Guid EmployeeID
        {
            get { return mEmployeeID; }
            set { SetPropertyValue(ref mEmployeeID, value, Properties.EmployeeID); }
        }

        private DayOfWeek m_dayOfWeek;
        [PropertyMetadataAttribute("DayOfWeek",FieldType = typeof(byte))]
        public DayOfWeek DayOfWeek
        {
            get { return m_dayOfWeek; }
            // Raises PropertyHasChanged only when the value actually differs, so assigning the
            // current value signals no change.
            set
            {
                if (m_dayOfWeek != value)
                {
                    m_dayOfWeek = value;
                    PropertyHasChanged("DayOfWeek");
                }
            }
        }

        private TimeSpan m_startTimeOfDay;

        [PropertyMetadataAttribute("StartTimeOfDay", FieldType = typeof(long))]
        public TimeSpan StartTimeOfDay
        {
            get { return m_startTimeOfDay; }
            set
            {
                if (m_startTimeOfDay != value)
                {
                    m_startTimeOfDay = value;
                    PropertyHasChanged("StartTimeOfDay");
                }
            }
        }


        private TimeSpan m_endTimeOfDay;
        [PropertyMetadataAttribute("EndTimeOfDay", FieldType = typeof(long))]
        public TimeSpan EndTimeOfDay
        {
            get { return m_endTimeOfDay; }
            set
            {
                if (m_endTimeOfDay != value)
                {
                    m_endTimeOfDay = value;
                    PropertyHasChanged("EndTimeOfDay");
                }
            }
        }

        /// <summary>
        /// Two slots are equal when employee, day and start time match; EndTimeOfDay and ID are
        /// ignored, so 09:00–12:00 and 09:00–17:00 for the same employee and day compare equal.
        /// </summary>
        public override bool Equals(object other)
        {
            Availability lAv = (other as Availability);
            if (lAv == null) return false;
            if (ReferenceEquals(this, lAv)) return true;
            if (EmployeeID.Equals(lAv.EmployeeID))
                if (DayOfWeek.Equals(lAv.DayOfWeek))
                    if (StartTimeOfDay.Equals(lAv.StartTimeOfDay)) return true;

            return false;
        }

        /// <summary>
        /// XORs the hashes of the same three values Equals compares, which keeps equal objects
        /// hashing equally.
        /// </summary>
        public override int GetHashCode()
        {
            return EmployeeID.GetHashCode() ^
                DayOfWeek.GetHashCode() ^
                StartTimeOfDay.GetHashCode();
        }

        /// <summary>
        /// Identifies the row to delete by employee, day and start time, not by ID.
        /// </summary>
        protected override void SetupDeleteCommand(IDbCommand command, EntityCriteria criteria)
        {
            mDbWrapper.SetParamValue(command, Properties.EmployeeID, EmployeeID);
            mDbWrapper.SetParamValue(command, Properties.DayOfWeek, DayOfWeek); 
            mDbWrapper.SetParamValue(command, Properties.StartTimeOfDay, StartTimeOfDay);

        }

        /// <summary>
        /// Concatenates the three key values with no separator, for example the Guid text followed
        /// by "Monday" and "09:00:00".
        /// </summary>
        protected override object GetIdValue()
        {
            return EmployeeID.ToString() + DayOfWeek.ToString()+StartTimeOfDay.ToString();
        }

        /// <summary>
        /// Adds the four mapped columns to the parameters that the base class supplies.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.EmployeeID, EmployeeID);
            AddParamTo(aParams, Properties.DayOfWeek, DayOfWeek);
            AddParamTo(aParams, Properties.StartTimeOfDay, StartTimeOfDay);
            AddParamTo(aParams, Properties.EndTimeOfDay, EndTimeOfDay);

        }

        /// <summary>
        /// Assigns a new Guid on every load, so the same row gets a different ID each time it is
        /// read; EmployeeID is written to its field directly, while the other three values go
        /// through their setters.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            SetId(Guid.NewGuid());
            mEmployeeID = aQueryResult.GetField<Guid>(Properties.EmployeeID);
            DayOfWeek = aQueryResult.GetField<DayOfWeek>(Properties.DayOfWeek);
            StartTimeOfDay = aQueryResult.GetField<TimeSpan>(Properties.StartTimeOfDay);
            EndTimeOfDay = aQueryResult.GetField<TimeSpan>(Properties.EndTimeOfDay);
        }

        /// <summary>
        /// Runs after the base has prepared the command and overwrites both time parameters:
        /// TimeSpan.MinValue is written as database null, and any other value is written as it is.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            base.InsertUpdateQueryPreOp(aCommand, aConnection);
            if (m_startTimeOfDay == TimeSpan.MinValue)
                mDbWrapper.SetParamNull(aCommand, Properties.StartTimeOfDay);
            else
                mDbWrapper.SetParamValue(aCommand, Properties.StartTimeOfDay, m_startTimeOfDay);
            if (m_endTimeOfDay == TimeSpan.MinValue)
                mDbWrapper.SetParamNull(aCommand, Properties.EndTimeOfDay);
            else 
                mDbWrapper.SetParamValue(aCommand, Properties.EndTimeOfDay, m_endTimeOfDay);
            
        }

        protected override bool SupportsLastModified()
        {
           return !string.IsNullOrEmpty(Properties.LastModified.FieldName);
        }

        /// <summary>
        /// Builds the uniqueness error from Name, which this entity maps to an empty field name.
        /// </summary>
        protected override UniqueConstraintException GenerateUniquenessException()
        {
            return new UniqueConstraintException(Name);
        }

        /// <summary>
        /// Returns no values, so this entity supplies nothing to the base class's constraint
        /// checks.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { };
        }

        /// <summary>
        /// Registers the employee check as an error-severity rule at priority 2, using the
        /// ErrorEmployeeRefId resource text.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.ValidationRules.AddRule(
                ValidateEmployeeId,
                new RuleArgs(Properties.EmployeeID.Name, RuleSeverity.Error, Resources.ErrorEmployeeRefId),
                2);
        }

        /// <summary>
        /// Fails only when EmployeeID is Guid.Empty; any other Guid passes.
        /// </summary>
        private static bool ValidateEmployeeId(Availability aObj, RuleArgs aArgs)
        {
            return aObj.EmployeeID != Guid.Empty;
        }


    }

    /// <summary>
    /// Typed collection of Availability entities, built from a data reader through Get.
    /// </summary>
    [Serializable()]
    public class AvailabilityCollection : EntityCollection<AvailabilityCollection, Availability>
    {

        public AvailabilityCollection() : base() { }

        private AvailabilityCollection(IDataReader aDataReader) : base(aDataReader) { }

        internal static AvailabilityCollection Get(IDataReader aDataReader)
        {
            return new AvailabilityCollection(aDataReader);
        }

        /// <summary>
        /// Uses the table name that the Availability static constructor sets.
        /// </summary>
        protected override string TableName
        {
            get { return Entity<Availability>.TableName; }
        }

    }
}
