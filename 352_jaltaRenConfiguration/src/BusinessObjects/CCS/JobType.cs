/*
 * Defines the JobType entity, a CSLA-based record mapped to the tblCCS_JobType table that carries
 * a duration, an offset from shift start and two flags. The static constructor sets the table
 * name, copies the ID and Name column names onto the base entity's property list, and registers
 * tick converters so both TimeSpan values are paired with Int64 columns. LoadFields reads rows
 * into the private fields, and AdditionalParams adds them as insert or update parameters. Setters
 * route changes through SetPropertyValue with the matching PropertyInfo. The nested Properties
 * class holds the PropertyInfo registrations with their column names and offers a lazily built
 * lookup by property name.
 */
namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    using System;
    using System.Collections.Generic;
    using Csla;
    using Csla.Core;
    using jaltaRen.Configuration.BusinessObjects.Reusable;
    using jaltaRen.Configuration.BusinessObjects.Properties;
    using jaltaRen.Configuration.BusinessObjects.Util;

    [Serializable]
    public class JobType : Entity<JobType>
    {
        //Private class fields.

        private TimeSpan mDuration;
        /// <summary>
        /// Offset from the start of a shift; like mDuration it is paired with an Int64 column and a
        /// tick converter.
        /// </summary>
        private TimeSpan mStartFromShiftStart;
        private Boolean mIsACD;
        private Boolean mIsFixed;

        /// <summary>
        /// Runs once before JobType is first used, so the table name, the column-name copy and the
        /// converters are in place before any instance loads or saves.
        /// </summary>
        static JobType()
        {
            Entity<JobType>.SetTableName("tblCCS_JobType");

            // Copies the DisplayName and JobTypeID column names onto the base entity's Name and ID
            // property infos, so base-class code reading Entity<JobType>.Properties sees this
            // table's columns.
            Properties.Initialize();

            PropertyConverter lConverter = PropertyConverter.GetInstance();
            // Maps Duration to its Int64 column as TimeSpan.Ticks and back through
            // TicksToTimespan; for example 90 minutes becomes 54,000,000,000 ticks.
            lConverter.Register<TimeSpan, Int64>(Properties.Duration,
                                                 (aTimeSpan) => { return (aTimeSpan.Ticks); },
                                                 (aTicks) => { return (TicksToTimespan(aTicks)); });
            // Registrations are keyed by PropertyInfo, so any new TimeSpan property needs its own
            // Register call like this one.
            lConverter.Register<TimeSpan, Int64>(Properties.StartFromShiftStart,
                                                 (aTimeSpan) => { return (aTimeSpan.Ticks); },
                                                 (aTicks) => { return (TicksToTimespan(aTicks)); });
        }

        /// <summary>
        /// Used by EmptyJobType and Properties.Local; fields keep their defaults, zero durations
        /// and false flags.
        /// </summary>
        private JobType() { }

        /// <summary>
        /// Creates an instance with a given ID through the base constructor.
        /// </summary>
        internal JobType(Guid id) : base(id) { }

        /// <summary>
        /// Builds an instance from a query result; aIsChild is passed to the base unchanged.
        /// </summary>
        public JobType(IQueryResult aResult, Boolean aIsChild)
            : base(aResult, aIsChild) { }

        //Public Object Factory Method(s)

        /// <summary>
        /// Factory method for generating an empty JobType object.
        /// </summary>
        public static JobType EmptyJobType
        {
            // Returns a new instance on every access, so two reads never give the same object.
            get { return new JobType(); }
        }

        //Properties

        //Inherited Properties......................

        [PropertyMetadata("")]
        public override DateTime Created
        {
            get
            {
                return base.Created;
            }
            set
            {
                base.Created = value;
            }
        }

        /// <summary>
        /// The empty metadata name matches the String.Empty FieldName on Properties.LastModified,
        /// which SupportsLastModified checks.
        /// </summary>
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

        /// <summary>
        /// Read-only here; the JobTypeID column name matches Properties.ID.
        /// </summary>
        [PropertyMetadata("JobTypeID")]
        public override Guid ID
        {
            get { return base.ID; }
        }        

        /// <summary>
        /// Name is stored in the DisplayName column, matching Properties.Name.
        /// </summary>
        [PropertyMetadata("DisplayName")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }                      

        // End Inherited Properties..................

        [PropertyMetadata("Duration", FieldType = typeof(Int64))]
        public TimeSpan Duration
        {
            get { return mDuration; }
            // Changes go through SetPropertyValue with Properties.Duration rather than a direct
            // field assignment.
            set { SetPropertyValue<TimeSpan>(ref mDuration, value, Properties.Duration); }
        }

        [PropertyMetadata("IsACD")]
        public Boolean IsACD
        {
            get { return mIsACD; }
            set { SetPropertyValue<Boolean>(ref mIsACD, value, Properties.IsACD); }
        }

        [PropertyMetadata("IsFixed")]
        public Boolean IsFixed
        {
            get { return mIsFixed; }
            set { SetPropertyValue<Boolean>(ref mIsFixed, value, Properties.IsFixed); }
        }

        [PropertyMetadata("StartFromShiftStart", FieldType = typeof(Int64))]
        public TimeSpan StartFromShiftStart
        {
            get { return mStartFromShiftStart; }
            set { SetPropertyValue<TimeSpan>(ref mStartFromShiftStart, value, Properties.StartFromShiftStart); }
        }

        #region Overrides

        /// <summary>
        /// Reports support only when LastModified has a column name; with the String.Empty
        /// FieldName registered below this returns false.
        /// </summary>
        protected override Boolean SupportsLastModified()
        {
            return !String.IsNullOrEmpty(Properties.LastModified.FieldName);
        }

        /// <summary>
        /// No business rules are added for JobType.
        /// </summary>
        protected override void AddBusinessRules() { }

        /// <summary>
        /// Returns the table name followed by the current Name; a null Name stays null in the
        /// array.
        /// </summary>
        protected override String[] ConstraintValues()
        {
            return new String[] { Entity<JobType>.TableName, Name };
        }

        /// <summary>
        /// Loads the values of this object's fields.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Duration and StartFromShiftStart are registered with FieldType Int64 and tick
            // converters; the four reads follow the same property order as AdditionalParams.
            mDuration = aQueryResult.GetField<TimeSpan>(Properties.Duration);
            mIsACD = aQueryResult.GetField<Boolean>(Properties.IsACD);
            mStartFromShiftStart = aQueryResult.GetField<TimeSpan>(Properties.StartFromShiftStart);
            mIsFixed = aQueryResult.GetField<Boolean>(Properties.IsFixed);
        }

        /// <summary>
        /// Adds parameters for inserting or updating to the database.
        /// </summary>
        protected override void AdditionalParams(IDictionary<String, Object> aParams)
        {
            // The IPropertyInfo casts select that AddParamTo overload; only these four values are
            // added here, and ID, Name and the audit fields are not among them.
            AddParamTo(aParams, (IPropertyInfo)Properties.Duration, Duration);
            AddParamTo(aParams, (IPropertyInfo)Properties.IsACD, IsACD);
            AddParamTo(aParams, (IPropertyInfo)Properties.StartFromShiftStart, StartFromShiftStart);
            AddParamTo(aParams, (IPropertyInfo)Properties.IsFixed, IsFixed);
        }

        #endregion

        /// <summary>
        /// Inside JobType this nested class hides the inherited Entity&lt;JobType&gt;.Properties,
        /// so a plain reference to Properties there means this class.
        /// </summary>
        public static class Properties
        {
            private static Object sync = new Object();
            /// <summary>
            /// Called from JobType's static constructor; calling it first runs this class's static
            /// initializers, so Name and ID are registered before their FieldName values are read.
            /// </summary>
            internal static void Initialize()
            {
                Entity<JobType>.Properties.Name.FieldName = Name.FieldName;
                Entity<JobType>.Properties.ID.FieldName = ID.FieldName;
            }

            private static Object lLookupSync = new Object();
            /// <summary>
            /// Lazily created JobType used only by GetAll to reach the FieldManager's registered
            /// property list.
            /// </summary>
            private static JobType Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new JobType();
                        }
                    }

                    return local;
                }
            }
            private static JobType local;

            /// <summary>
            /// Built once by GetAll and shared by every later call.
            /// </summary>
            private static IDictionary<String, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// The audit properties are registered with an empty FieldName, matching the empty
            /// PropertyMetadata on their overrides.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(JobType),
                                                                                      new PropertyInfo<DateTime>("Created",
                                                                                                                 Resources.Created)
            { FieldName = String.Empty, FieldType = typeof(DateTime) });


            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(JobType),
                                                                                           new PropertyInfo<DateTime>("LastModified",
                                                                                                                      Resources.LastModified)
            { FieldName = String.Empty, FieldType = typeof(DateTime) });


            public static PropertyInfo<String> CreatedBy = RegisterProperty<String>(typeof(JobType),
                                                                                    new PropertyInfo<String>("CreatedBy",
                                                                                                             Resources.CreatedBy, String.Empty)
            { FieldName = String.Empty, FieldType = typeof(String) });


            public static PropertyInfo<String> LastModifiedBy = RegisterProperty<String>(typeof(JobType),
                                                                                         new PropertyInfo<String>("LastModifiedBy",
                                                                                                                  Resources.LastModifiedBy, String.Empty)
            { FieldName = String.Empty, FieldType = typeof(String) });


            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(JobType),
                                                                         new PropertyInfo<Guid>("ID",
                                                                                                "ID")
            { FieldName = "JobTypeID", FieldType = typeof(Guid) });


            public static PropertyInfo<String> Name = RegisterProperty<String>(typeof(JobType),
                                                                               new PropertyInfo<String>("Name",
                                                                                                        Resources.DisplayName, String.Empty)
            { FieldName = "DisplayName", FieldType = typeof(String) });
            


            /// <summary>
            /// Declared as TimeSpan but with FieldType Int64, the column type the tick converter
            /// maps to.
            /// </summary>
            public static PropertyInfo<TimeSpan> Duration = RegisterProperty<TimeSpan>(typeof(JobType),
                                                                                       new PropertyInfo<TimeSpan>("Duration",
                                                                                                                  "Duration")
            { FieldName = "Duration", FieldType = typeof(Int64) });


            public static PropertyInfo<Boolean> IsACD = RegisterProperty<Boolean>(typeof(JobType),
                                                                                  new PropertyInfo<Boolean>("IsACD",
                                                                                                            Resources.IsACD)
            { FieldName = "IsACD", FieldType = typeof(Boolean) });


            public static PropertyInfo<Boolean> IsFixed = RegisterProperty<Boolean>(typeof(JobType),
                                                                                    new PropertyInfo<Boolean>("IsFixed",
                                                                                                              "IsFixed")
            { FieldName = "IsFixed", FieldType = typeof(Boolean) });


            /// <summary>
            /// Same TimeSpan-over-Int64 pairing as Duration, using the second converter registered
            /// in the static constructor.
            /// </summary>
            public static PropertyInfo<TimeSpan> StartFromShiftStart = RegisterProperty<TimeSpan>(typeof(JobType),
                                                                                                  new PropertyInfo<TimeSpan>("StartFromShiftStart",
                                                                                                                             "StartFromShiftStart")
            { FieldName = "StartFromShiftStart", FieldType = typeof(Int64) });
            
            /// <summary>
            /// Looks the name up in GetAll's dictionary; an unknown name throws
            /// KeyNotFoundException from the Dictionary indexer.
            /// </summary>
            public static IPropertyInfo GetBy(String propertyName)
            {
                return (GetAll()[propertyName]);
            }

            /// <summary>
            /// Builds the name-to-PropertyInfo dictionary on the first call under lLookupSync and
            /// returns that same instance afterwards, so callers share one dictionary rather than a
            /// copy.
            /// </summary>
            public static IDictionary<String, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<String, IPropertyInfo>();
                        // Keys are each PropertyInfo's Name, so a repeated name keeps the last
                        // registration seen.
                        Local.FieldManager.GetRegisteredProperties().ForEach((aInfo) =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }
                return (mPropInfoLookup);
            }


            #region Interface Properties.........

            //Inherited...................
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(JobType),
                                                                                new PropertyInfo<Guid>("SiteRefId",
                                                                                                       Resources.SiteRefId)
            { FieldName = String.Empty, FieldType = typeof(Guid) });
            

            //End Inherited...............
			            
            #endregion
		}
    }
}
