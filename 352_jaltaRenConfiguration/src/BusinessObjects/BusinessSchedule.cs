/*
 * Models a weekly business-hours schedule as a CSLA business object stored in tblConfig_Schedule.
 * Each weekday has a disabled flag and integer start and end slots, and the schedule has an
 * optional exclusion-days list and a site. The nested Properties class maps each property to its
 * column. The static constructor adds negating converters, since each flag's column name carries
 * the opposite sense. LoadFields fills the backing fields from a query result and AdditionalParams
 * writes them back. After a save, queues tied to this schedule on Cloudlink-enabled media servers
 * are posted again. IsOpenForBusiness and the day start/end methods skip excluded dates.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
    #region Using Directives
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;

    using jaltaRen.Configuration.BusinessObjects.Properties;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.Util;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Framework.Common.Logging;
    
    using Csla;
    using Csla.Core;
    using Csla.Validation;

    #endregion


    /// <summary>
    /// Serializable, as CSLA business objects are, so instances can be copied through
    /// serialization. State lives in plain backing fields rather than CSLA managed fields, and the
    /// setters report changes by name through PropertyHasChanged.
    /// </summary>
    [Serializable]
    public class BusinessSchedule : 
        Entity<BusinessSchedule>
    {
        #region Static Members

        /// <summary>
        /// Holds one registered PropertyInfo per persisted or displayed property. Each carries a
        /// FieldName, the column it maps to. LoadFields and AdditionalParams pass these objects,
        /// rather than raw strings, to read and write columns. GetAll and GetBy expose them by
        /// property name.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// The single instance used only to reach FieldManager for the list of registered
            /// properties. It is never exposed outside this nested class.
            /// </summary>
            private static BusinessSchedule local;

            /// <summary>
            /// Creating this instance goes through the private constructor. That also runs
            /// BusinessSchedule's static constructor first if it has not run yet.
            /// </summary>
            private static BusinessSchedule Local
            {
                get
                {
                    // The null test happens outside the lock and the assignment inside it. GetAll
                    // calls this while holding lLookupSync, so in practice it is reached one
                    // caller at a time.
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new BusinessSchedule();
                        }
                    }
                    // Later reads return the same instance, so its FieldManager serves every
                    // GetAll call.
                    return local;
                }
            }

            #region Member Decl

            /// <summary>
            /// The property name and the column differ in sense: the property is "Disabled" but
            /// FieldName points at the "Enabled" column. The static constructor registers a
            /// converter that negates the value in both directions, so a column value of true
            /// becomes IsSunDisabled false.
            /// </summary>
            public static PropertyInfo<bool> IsSunDisabled = RegisterProperty<bool>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<bool>("IsSunDisabled",
                                                                                                        "IsSunDisabled",
                                                                                                        false,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "IsSunEnabled",
                                                                                     FieldType = typeof(bool)
                                                                                 });

            /// <summary>
            /// Same inverted mapping as Sunday: IsSatDisabled is stored in the IsSatEnabled column
            /// through a negating converter.
            /// </summary>
            public static PropertyInfo<bool> IsSatDisabled = RegisterProperty<bool>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<bool>("IsSatDisabled",
                                                                                                        "IsSatDisabled",
                                                                                                        false,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "IsSatEnabled",
                                                                                     FieldType = typeof(bool)
                                                                                 });
            /// <summary>
            /// Friday follows the same inverted pattern; the column holds the enabled sense and the
            /// property the disabled sense.
            /// </summary>
            public static PropertyInfo<bool> IsFriDisabled = RegisterProperty<bool>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<bool>("IsFriDisabled",
                                                                                                        "IsFriDisabled",
                                                                                                        false,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "IsFriEnabled",
                                                                                     FieldType = typeof(bool)
                                                                                 });
            /// <summary>
            /// The column name abbreviates the day differently from the property (IsThuEnabled
            /// versus IsThursDisabled). Only FieldName decides the column, so the property can keep
            /// its own spelling.
            /// </summary>
            public static PropertyInfo<bool> IsThursDisabled = RegisterProperty<bool>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<bool>("IsThursDisabled",
                                                                                                        "IsThursDisabled",
                                                                                                        false,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "IsThuEnabled",
                                                                                     FieldType = typeof(bool)
                                                                                 });
            /// <summary>
            /// Wednesday's flag is inverted against its IsWedEnabled column like the other days.
            /// </summary>
            public static PropertyInfo<bool> IsWedDisabled = RegisterProperty<bool>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<bool>("IsWedDisabled",
                                                                                                        "IsWedDisabled",
                                                                                                        false,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "IsWedEnabled",
                                                                                     FieldType = typeof(bool)
                                                                                 });
            /// <summary>
            /// As with Thursday, the column IsTueEnabled uses a shorter day name than the property
            /// IsTuesDisabled. The mapping depends only on FieldName.
            /// </summary>
            public static PropertyInfo<bool> IsTuesDisabled = RegisterProperty<bool>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<bool>("IsTuesDisabled",
                                                                                                        "IsTuesDisabled",
                                                                                                        false,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "IsTueEnabled",
                                                                                     FieldType = typeof(bool)
                                                                                 });
            /// <summary>
            /// Monday's flag maps to IsMonEnabled and is negated by the converter registered in the
            /// static constructor.
            /// </summary>
            public static PropertyInfo<bool> IsMonDisabled = RegisterProperty<bool>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<bool>("IsMonDisabled",
                                                                                                        "IsMonDisabled",
                                                                                                        false,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "IsMonEnabled",
                                                                                     FieldType = typeof(bool)
                                                                                 });
            /// <summary>
            /// End times are integer slot keys, default 0, stored in FK-prefixed columns.
            /// GetBusinessHours and BetweenStartAndEndHours resolve them as keys of
            /// LookUpManager.EndTime15MinIntervals. GetEndTimeForDay turns them into a TimeSpan
            /// arithmetically.
            /// </summary>
            public static PropertyInfo<int> SunEndTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("SunEndTime",
                                                                                                        "SunEndTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKSunEndTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Saturday's end slot key. The same lookup and arithmetic apply as for every end time.
            /// </summary>
            public static PropertyInfo<int> SatEndTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("SatEndTime",
                                                                                                        "SatEndTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKSatEndTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Friday's end slot key, stored in FKFriEndTime.
            /// </summary>
            public static PropertyInfo<int> FriEndTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("FriEndTime",
                                                                                                        "FriEndTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKFriEndTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Thursday's end slot key. The column keeps the "Thurs" spelling, unlike the flag
            /// column.
            /// </summary>
            public static PropertyInfo<int> ThursEndTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("ThursEndTime",
                                                                                                        "ThursEndTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKThursEndTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Wednesday's end slot key.
            /// </summary>
            public static PropertyInfo<int> WedEndTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("WedEndTime",
                                                                                                        "WedEndTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKWedEndTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Tuesday's end slot key. Its column uses "Tues", unlike IsTueEnabled.
            /// </summary>
            public static PropertyInfo<int> TuesEndTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("TuesEndTime",
                                                                                                        "TuesEndTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKTuesEndTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Monday's end slot key. AddBusinessRules keys the Monday start/end check by this
            /// entry's FieldName.
            /// </summary>
            public static PropertyInfo<int> MonEndTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("MonEndTime",
                                                                                                        "MonEndTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKMonEndTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Start times are slot keys resolved against LookUpManager.StartTime15MinIntervals.
            /// GetStartTimeForDay multiplies the key by 15 minutes, so a start slot of 36 gives
            /// 9:00.
            /// </summary>
            public static PropertyInfo<int> SunStartTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("SunStartTime",
                                                                                                        "SunStartTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKSunStartTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Saturday's start slot key.
            /// </summary>
            public static PropertyInfo<int> SatStartTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("SatStartTime",
                                                                                                        "SatStartTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKSatStartTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Friday's start slot key.
            /// </summary>
            public static PropertyInfo<int> FriStartTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("FriStartTime",
                                                                                                        "FriStartTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKFriStartTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Thursday's start slot key.
            /// </summary>
            public static PropertyInfo<int> ThursStartTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("ThursStartTime",
                                                                                                        "ThursStartTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKThursStartTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Wednesday's start slot key.
            /// </summary>
            public static PropertyInfo<int> WedStartTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("WedStartTime",
                                                                                                        "WedStartTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKWedStartTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Tuesday's start slot key.
            /// </summary>
            public static PropertyInfo<int> TuesStartTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("TuesStartTime",
                                                                                                        "TuesStartTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKTuesStartTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Monday's start slot key. The validation rule compares it against MonEndTime.
            /// </summary>
            public static PropertyInfo<int> MonStartTime = RegisterProperty<int>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<int>("MonStartTime",
                                                                                                        "MonStartTime",
                                                                                                        0,
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKMonStartTime",
                                                                                     FieldType = typeof(int)
                                                                                 });
            /// <summary>
            /// Registered with an empty display name and an empty FieldName. The matching instance
            /// property is read-only and computed from a lookup, not loaded from a column.
            /// AdditionalParams does add an entry for it, passing this schedule's Name as the
            /// value.
            /// </summary>
            public static PropertyInfo<string> ScheduleExclusionDaysListName = RegisterProperty<string>(
                                                      typeof(BusinessSchedule),
                                                      new PropertyInfo<string>("ScheduleExclusionDaysListName",
                                                                             "",
                                                                             string.Empty,
                                                                             RelationshipTypes.Child)
                                                      {
                                                          FieldName = "",
                                                          FieldType = typeof(string)
                                                      });

            /// <summary>
            /// Reference to the exclusion-days list, stored in FKExclusionDaysList. Guid.Empty
            /// means no list: IsDateExcluded then returns false and GetScheduleExclusionDaysList
            /// returns null.
            /// </summary>
            public static PropertyInfo<Guid> ScheduleExclusionDaysListRefId = RegisterProperty<Guid>(typeof(BusinessSchedule),
                                                                                 new PropertyInfo<Guid>("ScheduleExclusionDaysListRefId",
                                                                                                        "ScheduleExclusionDaysListRefId",
                                                                                                        default(Guid),
                                                                                                        RelationshipTypes.Child)
                                                                                 {
                                                                                     FieldName = "FKExclusionDaysList",
                                                                                     FieldType = typeof(Guid)
                                                                                 });
            /// <summary>
            /// The schedule's Name lives in the Description column, and its display text comes from
            /// Resources.Description. Initialize copies this FieldName onto the base class's Name
            /// entry.
            /// </summary>
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(BusinessSchedule),
                                                                                new PropertyInfo<string>("Name",
                                                                                                        Resources.Description,
                                                                                                        string.Empty,
                                                                                                        RelationshipTypes.Child)
                                                                                {
                                                                                    FieldName = "Description",
                                                                                    FieldType = typeof(string)
                                                                                });
            /// <summary>
            /// Site reference stored in FKSite. Whether it is Guid.Empty is one of the inputs to
            /// NotTenantedOrIsEnterpriseAdmin.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(BusinessSchedule),
                                                                                new PropertyInfo<Guid>("SiteRefId",
                                                                                                        Resources.SiteRefId,
                                                                                                        default(Guid),
                                                                                                        RelationshipTypes.Child)
                                                                                {
                                                                                    FieldName = "FKSite",
                                                                                    FieldType = typeof(Guid)
                                                                                });
            /// <summary>
            /// Primary key column Pkey. Initialize copies this FieldName onto the base class's ID
            /// entry.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(BusinessSchedule),
                                                                                new PropertyInfo<Guid>("ID",
                                                                                                        "ID",
                                                                                                        default(Guid),
                                                                                                        RelationshipTypes.Child)
                                                                                {
                                                                                    FieldName = "Pkey",
                                                                                    FieldType = typeof(Guid)
                                                                                });
            /// <summary>
            /// Audit timestamps and users are registered for column mapping. LoadFields and
            /// AdditionalParams in this class do not read or write them.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(BusinessSchedule),
                                                                                new PropertyInfo<DateTime>("Created",
                                                                                                        Resources.Created,
                                                                                                        default(DateTime),
                                                                                                        RelationshipTypes.Child)
                                                                                {
                                                                                    FieldName = "CreatedOn",
                                                                                    FieldType = typeof(DateTime)
                                                                                });
            /// <summary>
            /// Modification timestamp mapped to ModifiedOn; handled outside this class's
            /// LoadFields.
            /// </summary>
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(BusinessSchedule),
                                                                                new PropertyInfo<DateTime>("LastModified",
                                                                                                        Resources.LastModified,
                                                                                                        default(DateTime),
                                                                                                        RelationshipTypes.Child)
                                                                                {
                                                                                    FieldName = "ModifiedOn",
                                                                                    FieldType = typeof(DateTime)
                                                                                });
            /// <summary>
            /// Creator name mapped to the CreatedBy column.
            /// </summary>
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(BusinessSchedule),
                                                                                new PropertyInfo<string>("CreatedBy",
                                                                                                        Resources.CreatedBy,
                                                                                                        string.Empty,
                                                                                                        RelationshipTypes.Child)
                                                                                {
                                                                                    FieldName = "CreatedBy",
                                                                                    FieldType = typeof(string)
                                                                                });
            /// <summary>
            /// Last modifier mapped to the ModifiedBy column.
            /// </summary>
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(BusinessSchedule),
                                                                                new PropertyInfo<string>("LastModifiedBy",
                                                                                                        Resources.LastModifiedBy,
                                                                                                        string.Empty,
                                                                                                        RelationshipTypes.Child)
                                                                                {
                                                                                    FieldName = "ModifiedBy",
                                                                                    FieldType = typeof(string)
                                                                                });
            #endregion
            #region Methods

            /// <summary>
            /// Static members of a generic type exist once per constructed type. Writing to
            /// Entity&lt;BusinessSchedule&gt;.Properties therefore changes only this entity's base
            /// entries. After this call they carry "Description" and "Pkey" as column names. The
            /// static constructor calls this right after setting the table name.
            /// </summary>
            internal static void Initialize()
            {
                Entity<BusinessSchedule>.Properties.Name.FieldName = Name.FieldName;
                Entity<BusinessSchedule>.Properties.ID.FieldName = ID.FieldName;
            }
            /// <summary>
            /// Lock for creating Local. It is a separate object from the lookup lock below.
            /// </summary>
            private static object sync = new object();
            /// <summary>
            /// Guards the one-time build of mPropInfoLookup inside GetAll.
            /// </summary>
            private static object lLookupSync = new object();
            /// <summary>
            /// Shared cache from property name to registration. It is built on the first GetAll
            /// call and reused afterwards.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Finds the <see cref="IPropertyInfo"/> instance that has the provided name.
            /// </summary>
            /// <param name="propertyName">Name of the property information to retrieve.</param>
            /// <returns>An instance of <see cref="IPropertyInfo"/>.</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // The returned dictionary is the same object as mPropInfoLookup. The call is made
                // so the cache exists before the indexer below reads it.
                IDictionary<string, IPropertyInfo> all = GetAll();
                // A name that was never registered makes the Dictionary indexer throw
                // KeyNotFoundException. No fallback value is returned.
                return (mPropInfoLookup[propertyName]);
            }

            /// <summary>
            /// Retrieves a dictionary containing the information for all properties in the BusinessObject.
            /// </summary>
            /// <returns>RegisteredProperty for all mapped fields in the business object.</returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // Only creation is locked. Once built, the same dictionary is returned without
                // copying, so callers share and could change it.
                lock (lLookupSync)
                {
                    // The first call builds the lookup; every later call skips straight to the
                    // return.
                    if (mPropInfoLookup is null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Fills the lookup from the registrations known to a real instance's
                        // FieldManager. Indexer assignment means a repeated name keeps the last
                        // registration instead of throwing.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                // Returned outside the lock. This is the same instance every caller receives.
                return mPropInfoLookup;
            }
            #endregion
        }

        #endregion

        #region Member Fields

        /// <summary>
        /// Backing fields for the weekday start slot keys. LoadFields assigns them directly,
        /// without PropertyHasChanged, while the public setters notify.
        /// </summary>
        private int m_monStartTime;
        private int m_tuesStartTime;
        private int m_wedStartTime;
        private int m_thursStartTime;
        private int m_friStartTime;
        private int m_satStartTime;
        private int m_sunStartTime;
        /// <summary>
        /// Backing fields for the weekday end slot keys. The validation checks read these directly.
        /// </summary>
        private int m_monEndTime;
        private int m_tuesEndTime;
        private int m_wedEndTime;
        private int m_thursEndTime;
        private int m_friEndTime;
        private int m_satEndTime;
        private int m_sunEndTime;
        /// <summary>
        /// Backing fields for the disabled flags. True means the day is closed for
        /// IsOpenForBusiness and the start/end methods, and it also blocks edits to that day's
        /// times.
        /// </summary>
        private bool m_isMonDisabled;
        private bool m_isTuesDisabled;
        private bool m_isWedDisabled;
        private bool m_isThursDisabled;
        private bool m_isFriDisabled;
        private bool m_isSatDisabled;
        private bool m_isSunDisabled;
        /// <summary>
        /// Current exclusion-list reference. Guid.Empty means no exclusions.
        /// </summary>
        private Guid m_scheduleExclusionDaysListRefId;
        /// <summary>
        /// Cached list object for the reference above. GetScheduleExclusionDaysList reloads it when
        /// its ID no longer matches the reference.
        /// </summary>
        private ScheduleExclusionDaysList m_scheduleExclusionDaysList;

        #endregion

        /// <summary>
        /// Each read builds a new instance through the private constructor, so callers never share
        /// an "empty" schedule.
        /// </summary>
        public static BusinessSchedule Empty
        {
            // Uses the parameterless constructor, so no ID or query result is supplied.
            get { return new BusinessSchedule(); }
        }

        /// <summary>
        /// Runs once before the type is first used. The table name and the base Name/ID column
        /// names must be set before the negating converters are registered.
        /// </summary>
        static BusinessSchedule()
        {
            // This table name is also what ConstraintValues returns through TableName.
            Entity<BusinessSchedule>.SetTableName("tblConfig_Schedule");
            // Copies the Description and Pkey column names onto the base entries.
            Properties.Initialize();

            // A shared converter instance. The registrations below are added to it for this type's
            // flags.
            var propertyConverter = PropertyConverter.GetInstance();

            // Both delegates negate, so the conversion is the same in either direction. A stored
            // enabled value of false becomes IsMonDisabled true, and IsMonDisabled true is written
            // back as false.
            propertyConverter.Register<bool,bool>(Properties.IsMonDisabled, currentDisableSetting => !currentDisableSetting,
                databaseEnabledSetting => !databaseEnabledSetting);

            // Tuesday's inverted flag, registered the same way as Monday's.
            propertyConverter.Register<bool,bool>(Properties.IsTuesDisabled, currentDisableSetting => !currentDisableSetting,
                databaseEnabledSetting => !databaseEnabledSetting);

            // Wednesday's inverted flag.
            propertyConverter.Register<bool,bool>(Properties.IsWedDisabled, currentDisableSetting => !currentDisableSetting,
                databaseEnabledSetting => !databaseEnabledSetting);

            // Thursday's inverted flag.
            propertyConverter.Register<bool,bool>(Properties.IsThursDisabled, currentDisableSetting => !currentDisableSetting,
                databaseEnabledSetting => !databaseEnabledSetting);

            // Friday's inverted flag.
            propertyConverter.Register<bool,bool>(Properties.IsFriDisabled, currentDisableSetting => !currentDisableSetting,
                databaseEnabledSetting => !databaseEnabledSetting);

            // Saturday's inverted flag.
            propertyConverter.Register<bool,bool>(Properties.IsSatDisabled, currentDisableSetting => !currentDisableSetting,
                databaseEnabledSetting => !databaseEnabledSetting);

            // Sunday's inverted flag. All seven disabled flags now have a negating converter.
            propertyConverter.Register<bool,bool>(Properties.IsSunDisabled, currentDisableSetting => !currentDisableSetting,
                databaseEnabledSetting => !databaseEnabledSetting);
        }

        /// <summary>
        /// Default constructor that simply calls the base class' constructor.
        /// </summary>
        /// <remarks>This must be private to ensure that an Instance of the type can't be
        /// created via NEW, and instead MUST be retrieved via calls to GetById() etc.</remarks>
        private BusinessSchedule()
        {
        }

        /// <summary>
        /// Internal constructor for creating a child object.  Really just a wrapper that calls the base
        /// constructor.
        /// </summary>
        internal BusinessSchedule(Guid id)
            :
            base(id)
        {
        }

        /// <summary>
        /// Constructor that takes a QueryResult row as a parameter, and calls the 
        /// base constructor to populate the class from the passed in row.
        /// </summary>
        /// <remarks>Only use this to instantiate parent objects if they are
        /// auto-incrementers (stored in the DB).  Therefore the AutoIncrement
        /// field must be passed in to populate all the fields of this particular
        /// instantiation of this object</remarks>
        public BusinessSchedule(jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        #region Properties
        
        /// <summary>
        /// Friendly Name: ScheduleExclusionDaysListName
        /// </summary>
        [PropertyMetadata("")]
        public string ScheduleExclusionDaysListName
        {
            // No setter. The value is recomputed on every read from the cached lookup list of
            // exclusion-day lists.
            get
            {
                // Looks up the name whose ID matches ScheduleExclusionDaysListRefId. The ref-id
                // setter raises a change for this property too, so bound views refresh it.
                return LookupManagerExtensions.FindNameByID(LookupManagerEx.GetLookupValueList<ScheduleExclusionDaysListCollection>(), ScheduleExclusionDaysListRefId);
            }
        }

        /// <summary>
        /// Friendly Name: IsSunDisabled
        /// Data Type: BOOLEAN
        /// </summary>
        [PropertyMetadata("IsSunEnabled")]
        public bool IsSunDisabled
        {
            get
            {
                return m_isSunDisabled;
            }
            // Every setter in this class follows the same shape: compare, assign, then call
            // PropertyHasChanged with the property name.
            set
            {
                // Writing the same value again does nothing. The object stays as it was, and
                // validation and change notification are not triggered.
                if (!m_isSunDisabled.Equals(value))
                {
                    m_isSunDisabled = value;
                    // CSLA's PropertyHasChanged marks the object dirty, checks rules for that name
                    // and raises PropertyChanged.
                    base.PropertyHasChanged(nameof(IsSunDisabled));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: IsSatDisabled
        /// Data Type: BOOLEAN
        /// </summary>
        [PropertyMetadata("IsSatEnabled")]
        public bool IsSatDisabled
        {
            get
            {
                return m_isSatDisabled;
            }
            // Saturday's flag uses the same change-only-on-difference setter.
            set
            {
                if (!m_isSatDisabled.Equals(value))
                {
                    m_isSatDisabled = value;
                    // Reports the change by name. The CanChangeSatStartEndTime result depends on
                    // this flag, so it affects Saturday's times.
                    base.PropertyHasChanged(nameof(IsSatDisabled));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: IsFriDisabled
        /// Data Type: BOOLEAN
        /// </summary>
        [PropertyMetadata("IsFriEnabled")]
        public bool IsFriDisabled
        {
            get
            {
                return m_isFriDisabled;
            }
            // Friday's flag setter. Setting true also makes CanChangeFriStartEndTime false, which
            // skips the Friday time check.
            set
            {
                if (!m_isFriDisabled.Equals(value))
                {
                    m_isFriDisabled = value;
                    base.PropertyHasChanged(nameof(IsFriDisabled));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: IsThursDisabled
        /// Data Type: BOOLEAN
        /// </summary>
        [PropertyMetadata("IsThuEnabled")]
        public bool IsThursDisabled
        {
            get
            {
                return m_isThursDisabled;
            }
            // Thursday's flag setter; notification fires only on a real change.
            set
            {
                if (!m_isThursDisabled.Equals(value))
                {
                    m_isThursDisabled = value;
                    base.PropertyHasChanged(nameof(IsThursDisabled));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: IsWedDisabled
        /// Data Type: BOOLEAN
        /// </summary>
        [PropertyMetadata("IsWedEnabled")]
        public bool IsWedDisabled
        {
            get
            {
                return m_isWedDisabled;
            }
            // Wednesday's flag setter.
            set
            {
                if (!m_isWedDisabled.Equals(value))
                {
                    m_isWedDisabled = value;
                    base.PropertyHasChanged(nameof(IsWedDisabled));
                }
            }
        }

        /// <summary>
        /// Friendly Name: IsTuesDisabled
        /// Data Type: BOOLEAN
        /// </summary>
        [PropertyMetadata("IsTueEnabled")]
        public bool IsTuesDisabled
        {
            get
            {
                return m_isTuesDisabled;
            }
            // Tuesday's flag setter.
            set
            {
                if (!m_isTuesDisabled.Equals(value))
                {
                    m_isTuesDisabled = value;
                    base.PropertyHasChanged(nameof(IsTuesDisabled));
                }
            }
        }

        /// <summary>
        /// Friendly Name: IsMonDisabled
        /// Data Type: BOOLEAN
        /// </summary>
        [PropertyMetadata("IsMonEnabled")]
        public bool IsMonDisabled
        {
            get
            {
                return m_isMonDisabled;
            }
            // Monday's flag setter. Disabling the day makes IsOpenForBusiness false for Mondays,
            // and GetStartTimeForDay and GetEndTimeForDay return zero.
            set
            {
                if (!m_isMonDisabled.Equals(value))
                {
                    m_isMonDisabled = value;
                    base.PropertyHasChanged(nameof(IsMonDisabled));
                }
            }
        }

        /// <summary>
        /// Friendly Name: SunEndTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKSunEndTime")]
        public int SunEndTime
        {
            get
            {
                return m_sunEndTime;
            }
            // End slot setters store the raw key. There is no range check here; the start/end
            // validation rules only compare end against start.
            set
            {
                if (!m_sunEndTime.Equals(value))
                {
                    m_sunEndTime = value;
                    base.PropertyHasChanged(nameof(SunEndTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: SatEndTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKSatEndTime")]
        public int SatEndTime
        {
            get
            {
                return m_satEndTime;
            }
            // Saturday's end slot setter.
            set
            {
                if (!m_satEndTime.Equals(value))
                {
                    m_satEndTime = value;
                    base.PropertyHasChanged(nameof(SatEndTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: FriEndTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKFriEndTime")]
        public int FriEndTime
        {
            get
            {
                return m_friEndTime;
            }
            // Friday's end slot setter.
            set
            {
                if (!m_friEndTime.Equals(value))
                {
                    m_friEndTime = value;
                    base.PropertyHasChanged(nameof(FriEndTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: ThursEndTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKThursEndTime")]
        public int ThursEndTime
        {
            get
            {
                return m_thursEndTime;
            }
            // Thursday's end slot setter.
            set
            {
                if (!m_thursEndTime.Equals(value))
                {
                    m_thursEndTime = value;
                    base.PropertyHasChanged(nameof(ThursEndTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: WedEndTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKWedEndTime")]
        public int WedEndTime
        {
            get
            {
                return m_wedEndTime;
            }
            // Wednesday's end slot setter.
            set
            {
                if (!m_wedEndTime.Equals(value))
                {
                    m_wedEndTime = value;
                    base.PropertyHasChanged(nameof(WedEndTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: TuesEndTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKTuesEndTime")]
        public int TuesEndTime
        {
            get
            {
                return m_tuesEndTime;
            }
            // Tuesday's end slot setter.
            set
            {
                if (!m_tuesEndTime.Equals(value))
                {
                    m_tuesEndTime = value;
                    base.PropertyHasChanged(nameof(TuesEndTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: MonEndTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKMonEndTime")]
        public int MonEndTime
        {
            get
            {
                return m_monEndTime;
            }
            // Monday's end slot setter. An end key of 67 later becomes 68 × 15 = 1020 minutes, or
            // 17:00, in GetEndTimeForDay.
            set
            {
                if (!m_monEndTime.Equals(value))
                {
                    m_monEndTime = value;
                    base.PropertyHasChanged(nameof(MonEndTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: SunStartTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKSunStartTime")]
        public int SunStartTime
        {
            get
            {
                return m_sunStartTime;
            }
            // Start slot setters also store the raw key with no bounds check.
            set
            {
                if (!m_sunStartTime.Equals(value))
                {
                    m_sunStartTime = value;
                    base.PropertyHasChanged(nameof(SunStartTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: SatStartTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKSatStartTime")]
        public int SatStartTime
        {
            get
            {
                return m_satStartTime;
            }
            // Saturday's start slot setter.
            set
            {
                if (!m_satStartTime.Equals(value))
                {
                    m_satStartTime = value;
                    base.PropertyHasChanged(nameof(SatStartTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: FriStartTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKFriStartTime")]
        public int FriStartTime
        {
            get
            {
                return m_friStartTime;
            }
            // Friday's start slot setter.
            set
            {
                if (!m_friStartTime.Equals(value))
                {
                    m_friStartTime = value;
                    base.PropertyHasChanged(nameof(FriStartTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: ThursStartTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKThursStartTime")]
        public int ThursStartTime
        {
            get
            {
                return m_thursStartTime;
            }
            // Thursday's start slot setter.
            set
            {
                if (!m_thursStartTime.Equals(value))
                {
                    m_thursStartTime = value;
                    base.PropertyHasChanged(nameof(ThursStartTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: WedStartTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKWedStartTime")]
        public int WedStartTime
        {
            get
            {
                return m_wedStartTime;
            }
            // Wednesday's start slot setter.
            set
            {
                if (!m_wedStartTime.Equals(value))
                {
                    m_wedStartTime = value;
                    base.PropertyHasChanged(nameof(WedStartTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: TuesStartTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKTuesStartTime")]
        public int TuesStartTime
        {
            get
            {
                return m_tuesStartTime;
            }
            // Tuesday's start slot setter.
            set
            {
                if (!m_tuesStartTime.Equals(value))
                {
                    m_tuesStartTime = value;
                    base.PropertyHasChanged(nameof(TuesStartTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: MonStartTime
        /// Data Type: INTEGER
        /// </summary>
        [PropertyMetadata("FKMonStartTime")]
        public int MonStartTime
        {
            get
            {
                return m_monStartTime;
            }
            // Monday's start slot setter. A key of 36 becomes 36 × 15 = 540 minutes, or 9:00, in
            // GetStartTimeForDay.
            set
            {
                if (!m_monStartTime.Equals(value))
                {
                    m_monStartTime = value;
                    base.PropertyHasChanged(nameof(MonStartTime));
                }
            }
        }
        
        /// <summary>
        /// Friendly Name: ScheduleExclusionDaysListRefId
        /// </summary>
        [PropertyMetadata("FKExclusionDaysList")]
        public Guid ScheduleExclusionDaysListRefId
        {
            get
            {

                return m_scheduleExclusionDaysListRefId;
            }
            // Changing the reference does not clear m_scheduleExclusionDaysList.
            // GetScheduleExclusionDaysList notices the ID mismatch and reloads on its next call.
            set
            {
                if (!m_scheduleExclusionDaysListRefId.Equals(value))
                {
                    m_scheduleExclusionDaysListRefId = value;

                    // Notifies for the reference itself first.
                    base.PropertyHasChanged(nameof(ScheduleExclusionDaysListRefId));
                    // ScheduleExclusionDaysListName is derived from this reference, so it is
                    // reported as changed too, even though it has no field of its own.
                    base.PropertyHasChanged(nameof(ScheduleExclusionDaysListName));
                }
            }
        }
        /// <summary>
        /// Friendly Name: Description
        /// Data Type: VARCHAR
        /// </summary>
        [PropertyMetadata("Description")]
        public override string Name
        {
            get
            {
                // Delegates to the base. The override exists to attach the Description column
                // metadata.
                return base.Name;
            }
            set
            {
                // Storage and change tracking for Name stay in the base class.
                base.Name = value;
            }
        }
        /// <summary>
        /// Friendly Name: SiteRefId
        /// </summary>
        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get
            {
                // Delegates to the base, adding only the FKSite metadata.
                return base.SiteRefId;
            }
            set
            {
                // The base setter handles storage. LoadFields also goes through this property
                // instead of a field.
                base.SiteRefId = value;
            }
        }
        #endregion


        /// <summary>
        /// GetScheduleExclusionDaysList
        /// </summary>
        public ScheduleExclusionDaysList GetScheduleExclusionDaysList()
        {
            // With no reference, any cached list is dropped and null is returned. An earlier list
            // cannot linger after the reference is cleared.
            if (m_scheduleExclusionDaysListRefId == Guid.Empty)
            {
                m_scheduleExclusionDaysList = null;
            }
            else if (m_scheduleExclusionDaysList == null ||
                     m_scheduleExclusionDaysList.ID != m_scheduleExclusionDaysListRefId)
            {
                // Loads the list when nothing is cached or the cache belongs to a different ID.
                // This happens, for example, after the ref-id setter or LoadFields changed the
                // reference.
                m_scheduleExclusionDaysList = ScheduleExclusionDaysList.GetByID(m_scheduleExclusionDaysListRefId);
            }
            // Returns the cache, so repeated calls with an unchanged reference do not reload.
            return m_scheduleExclusionDaysList;
        }

        /// <summary>
        /// SetScheduleExclusionDaysList
        /// </summary>
        public void SetScheduleExclusionDaysList(ScheduleExclusionDaysList value)
        {
            // Reference comparison: passing the same instance again is a no-op. A different
            // instance with the same ID still replaces the cache.
            if (!ReferenceEquals(m_scheduleExclusionDaysList, value))
            {
                // The cache is set before the ID. A following Get then finds cache.ID equal to the
                // reference and does not reload.
                m_scheduleExclusionDaysList = value;
                // Null maps to Guid.Empty. The property setter raises notifications only if the ID
                // actually differs.
                ScheduleExclusionDaysListRefId = m_scheduleExclusionDaysList == null ? Guid.Empty : m_scheduleExclusionDaysList.ID;
            }
        }
        
        /// <summary>
        /// Determines if it is open for business
        /// </summary>
        public bool IsOpenForBusiness(DateTime datetimeLocal)
        {
            // Exclusion wins over the weekly hours. An excluded date is closed even if the day is
            // enabled and the time falls inside its window.
            if (IsDateExcluded(datetimeLocal)) return false;
            
            // Stays false for a disabled day, since that day's case then skips the window test.
            bool lIsOpenForBusiness = false;
            
            // The switch covers all seven DayOfWeek values. Each case first checks that day's
            // flag, then tests the time against that day's start and end slots.
            switch (datetimeLocal.DayOfWeek)
            {
                case DayOfWeek.Friday:
                    if (!IsFriDisabled)
                    {
                        // Both ends of the window are inclusive; see BetweenStartAndEndHours.
                        lIsOpenForBusiness = BetweenStartAndEndHours(FriStartTime, FriEndTime, datetimeLocal);
                    }
                    break;
                case DayOfWeek.Monday:
                    if (!IsMonDisabled)
                    {
                        lIsOpenForBusiness = BetweenStartAndEndHours(MonStartTime, MonEndTime, datetimeLocal);
                    }
                    break;
                case DayOfWeek.Saturday:
                    if (!IsSatDisabled)
                    {
                        lIsOpenForBusiness = BetweenStartAndEndHours(SatStartTime, SatEndTime, datetimeLocal);
                    }
                    break;
                case DayOfWeek.Sunday:
                    if (!IsSunDisabled)
                    {
                        lIsOpenForBusiness = BetweenStartAndEndHours(SunStartTime, SunEndTime, datetimeLocal);
                    }
                    break;
                case DayOfWeek.Thursday:
                    if (!IsThursDisabled)
                    {
                        lIsOpenForBusiness = BetweenStartAndEndHours(ThursStartTime, ThursEndTime, datetimeLocal);
                    }
                    break;
                case DayOfWeek.Tuesday:
                    if (!IsTuesDisabled)
                    {
                        lIsOpenForBusiness = BetweenStartAndEndHours(TuesStartTime, TuesEndTime, datetimeLocal);
                    }
                    break;
                case DayOfWeek.Wednesday:
                    if (!IsWedDisabled)
                    {
                        lIsOpenForBusiness = BetweenStartAndEndHours(WedStartTime, WedEndTime, datetimeLocal);
                    }
                    break;
            }
            
            // The result is true only for a non-excluded date on an enabled day within that day's
            // window.
            return lIsOpenForBusiness;
        }

        /// <summary>
        /// Determines if a date has been excluded. TRUE for excluded, FALSE if it is not part of the exclusion list
        /// </summary>
        public bool IsDateExcluded(DateTime datetimeLocal)
        {
            // it does not have a schedule, then no date is excluded from it
            if (m_scheduleExclusionDaysListRefId == Guid.Empty)
            {
                // With no list referenced, the global exclusion-day lookup is not scanned at all.
                return false;
            }

            // Scans every exclusion-day entry in the shared lookup on each call, keeping those
            // that belong to this schedule's list.
            foreach (var excludeDayItem in LookUpManager.ScheduleExclusionDays)
            {
                if (excludeDayItem.ScheduleExclusionDaysListRefId == m_scheduleExclusionDaysListRefId)
                {
                    // Compares only the calendar day, by formatting both values with
                    // ToShortDateString. An exclusion stored at midnight matches a query at 3 PM
                    // on the same day. Both strings use the same current culture.
                    if (excludeDayItem.ExcludeDay.ToShortDateString() == datetimeLocal.ToShortDateString())
                    {
                        // The first match is enough.
                        return true;
                    }
                }
            }

            // Reached when no entry of this list falls on the given day.
            return false;
        }

        /// <summary>
        /// Gets list of dayofWeek, disabled status, and start/end times for the schedule
        /// </summary>
        public List<Tuple<DayOfWeek,bool,string,string>> GetBusinessHours()
        {
            // Always returns seven entries: the day, its disabled flag, and the start and end
            // display strings.
            List<Tuple<DayOfWeek, bool, string, string>> list = new List<Tuple<DayOfWeek, bool, string, string>>();
            // Enum.GetValues returns DayOfWeek in numeric order, so the list runs from Sunday to
            // Saturday.
            foreach (var enumVal in Enum.GetValues(typeof(DayOfWeek)))
            {
                // Defaults apply only if a value matches no case; every DayOfWeek value has one.
                bool isDisabled = false;
                Int32 startTime = 0;
                Int32 endTime = 0;

                // The switch casts to int so the boxed enum value can be compared against each
                // day.
                switch ((int)enumVal)
                {
                    case (int)DayOfWeek.Sunday:
                        // Disabled days are still listed with their stored times. The flag in the
                        // tuple tells callers to show them as closed.
                        isDisabled = this.IsSunDisabled;
                        startTime = this.SunStartTime;
                        endTime = this.SunEndTime;
                        break;
                    case (int)DayOfWeek.Monday:
                        isDisabled = this.IsMonDisabled;
                        startTime = this.MonStartTime;
                        endTime = this.MonEndTime;
                        break;
                    case (int)DayOfWeek.Tuesday:
                        isDisabled = this.IsTuesDisabled;
                        startTime = this.TuesStartTime;
                        endTime = this.TuesEndTime;
                        break;
                    case (int)DayOfWeek.Wednesday:
                        isDisabled = this.IsWedDisabled;
                        startTime = this.WedStartTime;
                        endTime = this.WedEndTime;
                        break;
                    case (int)DayOfWeek.Thursday:
                        isDisabled = this.IsThursDisabled;
                        startTime = this.ThursStartTime;
                        endTime = this.ThursEndTime;
                        break;
                    case (int)DayOfWeek.Friday:
                        isDisabled = this.IsFriDisabled;
                        startTime = this.FriStartTime;
                        endTime = this.FriEndTime;
                        break;
                    case (int)DayOfWeek.Saturday:
                        isDisabled = this.IsSatDisabled;
                        startTime = this.SatStartTime;
                        endTime = this.SatEndTime;
                        break;
                }

                // Display text comes from the start lookup entry whose Key equals the stored slot.
                // When no key matches, FirstOrDefault gives the default element.
                var startTimeString = LookUpManager.StartTime15MinIntervals.FirstOrDefault(c => c.Key == startTime);
                // End slots are resolved against the separate end-time lookup, not the start one.
                var endTimeString = LookUpManager.EndTime15MinIntervals.FirstOrDefault(c => c.Key == endTime);

                // The enum value is cast back to DayOfWeek so the tuple carries the typed day.
                var tuple = Tuple.Create((DayOfWeek)enumVal, isDisabled, startTimeString.Value, endTimeString.Value);

                list.Add(tuple);
            }

            return list;
        }

        /// <summary>
        /// Returns the opening time as an offset from midnight. A disabled or excluded date yields
        /// TimeSpan.Zero, the same value as an enabled day starting at slot 0.
        /// </summary>
        public TimeSpan GetStartTimeForDay(DateTime date)
        {
            // -1 marks a closed date. Real slot keys are expected to be zero or more.
            int currentStartTime;

            switch (date.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    // IsDateExcluded runs only when the day is not disabled, because ||
                    // short-circuits.
                    currentStartTime = (this.IsSunDisabled || this.IsDateExcluded(date)) ? -1 : this.SunStartTime;
                    break;
                case DayOfWeek.Monday:
                    currentStartTime = (this.IsMonDisabled || this.IsDateExcluded(date)) ? -1 : this.MonStartTime;
                    break;
                case DayOfWeek.Tuesday:
                    currentStartTime = (this.IsTuesDisabled || this.IsDateExcluded(date)) ? -1 : this.TuesStartTime;
                    break;
                case DayOfWeek.Wednesday:
                    currentStartTime = (this.IsWedDisabled || this.IsDateExcluded(date)) ? -1 : this.WedStartTime;
                    break;
                case DayOfWeek.Thursday:
                    currentStartTime = (this.IsThursDisabled || this.IsDateExcluded(date)) ? -1 : this.ThursStartTime;
                    break;
                case DayOfWeek.Friday:
                    currentStartTime = (this.IsFriDisabled || this.IsDateExcluded(date)) ? -1 : this.FriStartTime;
                    break;
                case DayOfWeek.Saturday:
                    currentStartTime = (this.IsSatDisabled || this.IsDateExcluded(date)) ? -1 : this.SatStartTime;
                    break;
                default:
                    // DateTime.DayOfWeek only yields the seven named values. This branch lets the
                    // variable be definitely assigned, as C# requires.
                    throw new ArgumentOutOfRangeException(date.DayOfWeek.GetType().Name,date.DayOfWeek, null);
            }

            // A slot key becomes minutes. Slot 36 gives 36 × 15 = 540 minutes, or 9:00; -1 gives
            // zero.
            return currentStartTime >= 0 ? CalculateTimeSpanFromInterval(currentStartTime) : TimeSpan.FromSeconds(0);
        }

        /// <summary>
        /// Returns the closing time as an offset from midnight. Closed dates give TimeSpan.Zero.
        /// </summary>
        public TimeSpan GetEndTimeForDay(DateTime date)
        {
            // -1 again marks a disabled or excluded date.
            int currentEndTime;

            switch (date.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    // Sunday is closed when either its flag is set or the date is on the exclusion
                    // list.
                    currentEndTime = (this.IsSunDisabled || this.IsDateExcluded(date)) ? -1 : this.SunEndTime;
                    break;
                case DayOfWeek.Monday:
                    currentEndTime = (this.IsMonDisabled || this.IsDateExcluded(date)) ? -1 : this.MonEndTime;
                    break;
                case DayOfWeek.Tuesday:
                    currentEndTime = (this.IsTuesDisabled || this.IsDateExcluded(date)) ? -1 : this.TuesEndTime;
                    break;
                case DayOfWeek.Wednesday:
                    currentEndTime = (this.IsWedDisabled || this.IsDateExcluded(date)) ? -1 : this.WedEndTime;
                    break;
                case DayOfWeek.Thursday:
                    currentEndTime = (this.IsThursDisabled || this.IsDateExcluded(date)) ? -1 : this.ThursEndTime;
                    break;
                case DayOfWeek.Friday:
                    currentEndTime = (this.IsFriDisabled || this.IsDateExcluded(date)) ? -1 : this.FriEndTime;
                    break;
                case DayOfWeek.Saturday:
                    currentEndTime = (this.IsSatDisabled || this.IsDateExcluded(date)) ? -1 : this.SatEndTime;
                    break;
                default:
                    // Definite assignment again needs this branch. A valid DateTime's DayOfWeek
                    // cannot reach it.
                    throw new ArgumentOutOfRangeException(date.DayOfWeek.GetType().Name, date.DayOfWeek, null);
            }

            // The end slot is inclusive, so one is added to get the end of that slot. Slot 67
            // gives 68 × 15 = 1020 minutes (17:00), and slot 95 gives 1440 minutes, a full day.
            return currentEndTime >= 0 ? CalculateTimeSpanFromInterval(currentEndTime + 1) : TimeSpan.FromSeconds(0);
        }

        /// <summary>
        /// Converts a slot count to a duration of 15 minutes per slot. Both callers pass only
        /// non-negative values.
        /// </summary>
        private static TimeSpan CalculateTimeSpanFromInterval(int interval)
        {
            // Zero is accepted, giving TimeSpan.Zero. Only negative counts are rejected.
            if (interval < 0)
            {
                throw new ArgumentException("INTERVAL MUST BE POSITIVE NUMBER", "interval");
            }

            // Slot 4 gives 60 minutes and slot 96 gives 24 hours.
            return TimeSpan.FromMinutes(interval*15);
        }
        
        #region Override Methods

        /// <summary>
        /// Explicitly add object-level validation rules here.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Name must be non-empty. The trailing argument is the rule's priority, and later
            // rules use 2 to 9.
            base.ValidationRules.AddRule(Util.CommonRules.StringRequired, new RuleArgs("Name", RuleSeverity.Error) { Description = Resources.ErrorEmptyName }, 1);

            // StringMaxLength reads its limit from this MaxLength entry, so Name may hold up to 50
            // characters.
            var maxLength = new Dictionary<string, object>
                            {
                                { "MaxLength", 50}
                            };
            base.ValidationRules.AddRule(Util.CommonRules.StringMaxLength,
                                         new DecoratedRuleArgs("Name", RuleSeverity.Error,maxLength) { Description = Resources.ErrorNameMaxLength50 }, 2);

            // Each day's start/end check is keyed by that day's end-time FieldName and shares one
            // error text. The check is skipped when the day's time fields are not writable (see
            // CanChange...).
            ValidationRules.AddRule<BusinessSchedule, RuleArgs>(CheckForMonStartEndTime,
                                     new DecoratedRuleArgs(BusinessSchedule.Properties.MonEndTime.FieldName, RuleSeverity.Error) { Description = Resources.ErrorStartEndTimeInvalid }, 3);
            ValidationRules.AddRule<BusinessSchedule, RuleArgs>(CheckForTuesStartEndTime,
                                         new DecoratedRuleArgs(BusinessSchedule.Properties.TuesEndTime.FieldName, RuleSeverity.Error) { Description = Resources.ErrorStartEndTimeInvalid }, 4);
            ValidationRules.AddRule<BusinessSchedule, RuleArgs>(CheckForWedStartEndTime,
                                         new DecoratedRuleArgs(BusinessSchedule.Properties.WedEndTime.FieldName, RuleSeverity.Error) { Description = Resources.ErrorStartEndTimeInvalid }, 5);
            ValidationRules.AddRule<BusinessSchedule, RuleArgs>(CheckForThursStartEndTime,
                                         new DecoratedRuleArgs(BusinessSchedule.Properties.ThursEndTime.FieldName, RuleSeverity.Error) { Description = Resources.ErrorStartEndTimeInvalid }, 6);
            ValidationRules.AddRule<BusinessSchedule, RuleArgs>(CheckForFriStartEndTime,
                                         new DecoratedRuleArgs(BusinessSchedule.Properties.FriEndTime.FieldName, RuleSeverity.Error) { Description = Resources.ErrorStartEndTimeInvalid }, 7);
            ValidationRules.AddRule<BusinessSchedule, RuleArgs>(CheckForSatStartEndTime,
                                         new DecoratedRuleArgs(BusinessSchedule.Properties.SatEndTime.FieldName, RuleSeverity.Error) { Description = Resources.ErrorStartEndTimeInvalid }, 8);
            ValidationRules.AddRule<BusinessSchedule, RuleArgs>(CheckForSunStartEndTime,
                                         new DecoratedRuleArgs(BusinessSchedule.Properties.SunEndTime.FieldName, RuleSeverity.Error) { Description = Resources.ErrorStartEndTimeInvalid }, 9);

        }
        /// <summary>
        /// Sets the fields directly from the loaded data. aQueryResult is the result of the call to GetByID or GetByName,
        /// the method that causes this object to be populated from the database.
        /// </summary>
        protected override void LoadFields(jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult aQueryResult)
        {
            // Fields are set directly, so loading raises no change notifications. Each read uses
            // the PropertyInfo, which carries the column name.
            m_monStartTime = aQueryResult.GetField<int>(Properties.MonStartTime);
            m_tuesStartTime = aQueryResult.GetField<int>(Properties.TuesStartTime);
            m_wedStartTime = aQueryResult.GetField<int>(Properties.WedStartTime);
            m_thursStartTime = aQueryResult.GetField<int>(Properties.ThursStartTime);
            m_friStartTime = aQueryResult.GetField<int>(Properties.FriStartTime);
            m_satStartTime = aQueryResult.GetField<int>(Properties.SatStartTime);
            m_sunStartTime = aQueryResult.GetField<int>(Properties.SunStartTime);
            m_monEndTime = aQueryResult.GetField<int>(Properties.MonEndTime);
            m_tuesEndTime = aQueryResult.GetField<int>(Properties.TuesEndTime);
            m_wedEndTime = aQueryResult.GetField<int>(Properties.WedEndTime);
            m_thursEndTime = aQueryResult.GetField<int>(Properties.ThursEndTime);
            m_friEndTime = aQueryResult.GetField<int>(Properties.FriEndTime);
            m_satEndTime = aQueryResult.GetField<int>(Properties.SatEndTime);
            m_sunEndTime = aQueryResult.GetField<int>(Properties.SunEndTime);
            // The flags are read through their PropertyInfo, the same objects the negating
            // converters were registered for in the static constructor.
            m_isMonDisabled = aQueryResult.GetField<bool>(Properties.IsMonDisabled);
            m_isTuesDisabled = aQueryResult.GetField<bool>(Properties.IsTuesDisabled);
            m_isWedDisabled = aQueryResult.GetField<bool>(Properties.IsWedDisabled);
            m_isThursDisabled = aQueryResult.GetField<bool>(Properties.IsThursDisabled);
            m_isFriDisabled = aQueryResult.GetField<bool>(Properties.IsFriDisabled);
            m_isSatDisabled = aQueryResult.GetField<bool>(Properties.IsSatDisabled);
            m_isSunDisabled = aQueryResult.GetField<bool>(Properties.IsSunDisabled);
            // The reference is assigned without touching m_scheduleExclusionDaysList. A stale
            // cache is replaced on the next GetScheduleExclusionDaysList because the IDs differ.
            m_scheduleExclusionDaysListRefId = aQueryResult.GetField<Guid>(Properties.ScheduleExclusionDaysListRefId);
            // Goes through the property, so the base class stores it. Name and ID are not read in
            // this method.
            SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);
        }
        /// <summary>
        /// The overridable method used to set up parameter values for this object to be used by the insert/update methods.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // The entry for ScheduleExclusionDaysListName, whose FieldName is empty, receives this
            // schedule's Name.
            AddParamTo(aParams, BusinessSchedule.Properties.ScheduleExclusionDaysListName, Name);
            // One parameter per mapped column. Each pairs the PropertyInfo, which carries the
            // column name, with the current property value.
            AddParamTo(aParams, BusinessSchedule.Properties.MonStartTime, MonStartTime);
            AddParamTo(aParams, BusinessSchedule.Properties.TuesStartTime, TuesStartTime);
            AddParamTo(aParams, BusinessSchedule.Properties.WedStartTime, WedStartTime);
            AddParamTo(aParams, BusinessSchedule.Properties.ThursStartTime, ThursStartTime);
            AddParamTo(aParams, BusinessSchedule.Properties.FriStartTime, FriStartTime);
            AddParamTo(aParams, BusinessSchedule.Properties.SatStartTime, SatStartTime);
            AddParamTo(aParams, BusinessSchedule.Properties.SunStartTime, SunStartTime);
            AddParamTo(aParams, BusinessSchedule.Properties.MonEndTime, MonEndTime);
            AddParamTo(aParams, BusinessSchedule.Properties.TuesEndTime, TuesEndTime);
            AddParamTo(aParams, BusinessSchedule.Properties.WedEndTime, WedEndTime);
            AddParamTo(aParams, BusinessSchedule.Properties.ThursEndTime, ThursEndTime);
            AddParamTo(aParams, BusinessSchedule.Properties.FriEndTime, FriEndTime);
            AddParamTo(aParams, BusinessSchedule.Properties.SatEndTime, SatEndTime);
            AddParamTo(aParams, BusinessSchedule.Properties.SunEndTime, SunEndTime);
            // Flags are passed as disabled values through their PropertyInfo; the converters hold
            // the inversion to the enabled columns.
            AddParamTo(aParams, BusinessSchedule.Properties.IsMonDisabled, IsMonDisabled);
            AddParamTo(aParams, BusinessSchedule.Properties.IsTuesDisabled, IsTuesDisabled);
            AddParamTo(aParams, BusinessSchedule.Properties.IsWedDisabled, IsWedDisabled);
            AddParamTo(aParams, BusinessSchedule.Properties.IsThursDisabled, IsThursDisabled);
            AddParamTo(aParams, BusinessSchedule.Properties.IsFriDisabled, IsFriDisabled);
            AddParamTo(aParams, BusinessSchedule.Properties.IsSatDisabled, IsSatDisabled);
            AddParamTo(aParams, BusinessSchedule.Properties.IsSunDisabled, IsSunDisabled);
            // Guid.Empty is passed as is when no exclusion list is set.
            AddParamTo(aParams, BusinessSchedule.Properties.ScheduleExclusionDaysListRefId, ScheduleExclusionDaysListRefId);
            AddParamTo(aParams, BusinessSchedule.Properties.SiteRefId, SiteRefId);
            // Added after all schedule-specific parameters.
            AddRedundantParams(aParams);
        }
        /// <summary>
        /// A callback handler that is notified after the transaction has been committed, so that other objects can be updated depending upon the result 
        /// of the save operation.
        /// </summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            // Nothing happens after the save unless Cloudlink is configured.
            if (Enterprise.CloudlinkConfigured())
            {
                // Builds the list of Cloudlink-enabled media server IDs once, before scanning the
                // queues.
                var cloudlinkEnabledMediaIds =
                    LookUpManager.MediaServersAll.Where(ms => ms.CloudlinkEnabled).Select(ms => ms.ID).ToList();

                // Selects queues whose business-hours reference is this schedule and whose media
                // server is in that list. ToList materializes them before posting each one.
                LookUpManager.Queue
                             .Where(q => q.BusinessHoursRefId == this.ID
                                         && cloudlinkEnabledMediaIds.Contains(q.MediaServerRefId))
                             .ToList()
                             .ForEach(q =>
                             {
                                 // Each queue is posted in its own try, so one failure does not
                                 // stop the rest or reach the saving caller.
                                 try
                                 {
                                     Logger.Log(Level.Trace,
                                                "Updated Business Schedule for Cloudlink Enabled Queue {0}. Writing Back Queue to Cloudlink Proxy",
                                                q.ID);

                                     // Sends the queue, which references this schedule, back out.
                                     CloudlinkConfigurationHelper.PostQueue(q);
                                 }
                                 catch (Exception ex)
                                 {
                                     // Logs the failing queue's ID, then the exception itself, and
                                     // continues with the next queue.
                                     Logger.Log(Level.Error,"Error occurred Writing Back Queue {0}",
                                                q.ID);
                                     Logger.Log(ex);
                                 }
                             });
            }
    }

               #endregion

        #region Private Methods
        /// <summary>
        /// Determines if a [datetimeLocal] is between the start and end time
        /// </summary>
        private static bool BetweenStartAndEndHours(int startTime, int endtTime, DateTime datetimeLocal)
        {
            // Display strings for the slots come from the start and end lookups. The window is
            // rebuilt from that text, not from slot × 15 arithmetic.
            var startTimeString = LookUpManager.StartTime15MinIntervals.FirstOrDefault(c => c.Key == startTime);
            var endTimeString = LookUpManager.EndTime15MinIntervals.FirstOrDefault(c => c.Key == endtTime);

            // Midnight of the same calendar day, marked Local. Both window ends are anchored to
            // the date being tested.
            var dateWithoutHours = new DateTime(datetimeLocal.Year, datetimeLocal.Month, datetimeLocal.Day, 0, 0, 0, DateTimeKind.Local);
            
            // ConvertDateAndHourToTicks combines the day with the start text into a tick count.
            var startTimeTicks = ConvertDateAndHourToTicks(startTimeString.Value, dateWithoutHours);

            var endTimeTicks = ConvertDateAndHourToTicks(endTimeString.Value, dateWithoutHours);

            // Inclusive on both ends: a time exactly equal to the start or the end counts as open.
            // Comparing raw ticks ignores DateTimeKind.
            return (startTimeTicks <= datetimeLocal.Ticks && endTimeTicks >= datetimeLocal.Ticks);
        }

        #endregion


        #region Validation

        /// <summary>
        /// Passes whenever Monday's times are not writable for this user or the day is disabled.
        /// Only writable, enabled days are checked.
        /// </summary>
        private static bool CheckForMonStartEndTime(BusinessSchedule aBusiness, RuleArgs aArgs)
        {
            if (aBusiness.CanChangeMonStartEndTime(aBusiness, aArgs))
            {
                // Fails only when end is strictly before start. Start 36 with end 35 fails, while
                // start 36 with end 36 passes as a single 15-minute slot.
                if (aBusiness.m_monEndTime < aBusiness.m_monStartTime)
                {
                    return false;
                }
            }

            // Disabled or non-writable days, and every ordered pair, end up here.
            return true;
        }

        /// <summary>
        /// Same check for Tuesday, gated by CanChangeTuesStartEndTime.
        /// </summary>
        private static bool CheckForTuesStartEndTime(BusinessSchedule aBusiness, RuleArgs aArgs)
        {
            if (aBusiness.CanChangeTuesStartEndTime(aBusiness, aArgs))
            {
                if (aBusiness.m_tuesEndTime < aBusiness.m_tuesStartTime)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same check for Wednesday.
        /// </summary>
        private static bool CheckForWedStartEndTime(BusinessSchedule aBusiness, RuleArgs aArgs)
        {
            if (aBusiness.CanChangeWedStartEndTime(aBusiness, aArgs))
            {
                if (aBusiness.m_wedEndTime < aBusiness.m_wedStartTime)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same check for Thursday.
        /// </summary>
        private static bool CheckForThursStartEndTime(BusinessSchedule aBusiness, RuleArgs aArgs)
        {
            if (aBusiness.CanChangeThursStartEndTime(aBusiness, aArgs))
            {
                if (aBusiness.m_thursEndTime < aBusiness.m_thursStartTime)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same check for Friday.
        /// </summary>
        private static bool CheckForFriStartEndTime(BusinessSchedule aBusiness, RuleArgs aArgs)
        {
            if (aBusiness.CanChangeFriStartEndTime(aBusiness, aArgs))
            {
                if (aBusiness.m_friEndTime < aBusiness.m_friStartTime)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same check for Saturday.
        /// </summary>
        private static bool CheckForSatStartEndTime(BusinessSchedule aBusiness, RuleArgs aArgs)
        {
            if (aBusiness.CanChangeSatStartEndTime(aBusiness, aArgs))
            {
                if (aBusiness.m_satEndTime < aBusiness.m_satStartTime)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same check for Sunday. Equal start and end slots are allowed.
        /// </summary>
        private static bool CheckForSunStartEndTime(BusinessSchedule aBusiness, RuleArgs aArgs)
        {
            if (aBusiness.CanChangeSunStartEndTime(aBusiness, aArgs))
            {
                if (aBusiness.m_sunEndTime < aBusiness.m_sunStartTime)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// See base for more details
        /// </summary>
        protected override void AddCanWriteRules()
        {
            // call the base to ensure the valid base properties are set before we proceed to add more
            base.AddCanWriteRules();
            // Name, every disabled flag and the exclusion reference need only the tenancy/admin
            // test. Each start and end time additionally requires its day to be enabled.
            base.AddCanWriteRule(Properties.Name.Name, NotTenantedOrIsEnterpriseAdmin);
            base.AddCanWriteRule(Properties.IsMonDisabled.Name, NotTenantedOrIsEnterpriseAdmin);
            // Monday's start and end share one rule, so disabling Monday makes both times
            // non-writable together.
            base.AddCanWriteRule(Properties.MonStartTime.Name, CanChangeMonStartEndTime);
            base.AddCanWriteRule(Properties.MonEndTime.Name, CanChangeMonStartEndTime);
            base.AddCanWriteRule(Properties.IsTuesDisabled.Name, NotTenantedOrIsEnterpriseAdmin);
            base.AddCanWriteRule(Properties.TuesStartTime.Name, CanChangeTuesStartEndTime);
            base.AddCanWriteRule(Properties.TuesEndTime.Name, CanChangeTuesStartEndTime);
            base.AddCanWriteRule(Properties.IsWedDisabled.Name, NotTenantedOrIsEnterpriseAdmin);
            base.AddCanWriteRule(Properties.WedStartTime.Name, CanChangeWedStartEndTime);
            base.AddCanWriteRule(Properties.WedEndTime.Name, CanChangeWedStartEndTime);
            base.AddCanWriteRule(Properties.IsThursDisabled.Name, NotTenantedOrIsEnterpriseAdmin);
            base.AddCanWriteRule(Properties.ThursStartTime.Name, CanChangeThursStartEndTime);
            base.AddCanWriteRule(Properties.ThursEndTime.Name, CanChangeThursStartEndTime);
            base.AddCanWriteRule(Properties.IsFriDisabled.Name, NotTenantedOrIsEnterpriseAdmin);
            base.AddCanWriteRule(Properties.FriStartTime.Name, CanChangeFriStartEndTime);
            base.AddCanWriteRule(Properties.FriEndTime.Name, CanChangeFriStartEndTime);
            base.AddCanWriteRule(Properties.IsSatDisabled.Name, NotTenantedOrIsEnterpriseAdmin);
            base.AddCanWriteRule(Properties.SatStartTime.Name, CanChangeSatStartEndTime);
            base.AddCanWriteRule(Properties.SatEndTime.Name, CanChangeSatStartEndTime);
            base.AddCanWriteRule(Properties.IsSunDisabled.Name, NotTenantedOrIsEnterpriseAdmin);
            base.AddCanWriteRule(Properties.SunStartTime.Name, CanChangeSunStartEndTime);
            base.AddCanWriteRule(Properties.SunEndTime.Name, CanChangeSunStartEndTime);
            // SiteRefId receives no rule here; its write access comes only from what
            // base.AddCanWriteRules sets.
            base.AddCanWriteRule(Properties.ScheduleExclusionDaysListRefId.Name, NotTenantedOrIsEnterpriseAdmin);
        }

        /// <summary>
        /// Reads the flag from target rather than this. A disabled day blocks writes regardless of
        /// the user's role.
        /// </summary>
        private bool CanChangeMonStartEndTime(BusinessSchedule target, RuleArgs ruleArgs)
        {
            return !target.IsMonDisabled && NotTenantedOrIsEnterpriseAdmin(target, ruleArgs);
        }

        private bool CanChangeTuesStartEndTime(BusinessSchedule target, RuleArgs ruleArgs)
        {
            return !target.IsTuesDisabled && NotTenantedOrIsEnterpriseAdmin(target, ruleArgs);
        }

        private bool CanChangeWedStartEndTime(BusinessSchedule target, RuleArgs ruleArgs)
        {
            return !target.IsWedDisabled && NotTenantedOrIsEnterpriseAdmin(target, ruleArgs);
        }

        private bool CanChangeThursStartEndTime(BusinessSchedule target, RuleArgs ruleArgs)
        {
            return !target.IsThursDisabled && NotTenantedOrIsEnterpriseAdmin(target, ruleArgs);
        }

        private bool CanChangeFriStartEndTime(BusinessSchedule target, RuleArgs ruleArgs)
        {
            return !target.IsFriDisabled && NotTenantedOrIsEnterpriseAdmin(target, ruleArgs);
        }

        private bool CanChangeSatStartEndTime(BusinessSchedule target, RuleArgs ruleArgs)
        {
            return !target.IsSatDisabled && NotTenantedOrIsEnterpriseAdmin(target, ruleArgs);
        }

        private bool CanChangeSunStartEndTime(BusinessSchedule target, RuleArgs ruleArgs)
        {
            return !target.IsSunDisabled && NotTenantedOrIsEnterpriseAdmin(target, ruleArgs);
        }

        /// <summary>
        /// False only when the client context is tied to a site, this schedule has no site, and the
        /// user is not an enterprise admin. Because || short-circuits, the role lookup runs only in
        /// that case.
        /// </summary>
        private bool NotTenantedOrIsEnterpriseAdmin(BusinessSchedule target, RuleArgs ruleArgs)
        {
            return (ClientContext.AssociatedSite == Guid.Empty || target.SiteRefId != Guid.Empty || UserIsEnterpriseAdmin());
        }
        
        private static bool UserIsEnterpriseAdmin()
        {
            // Casts the current identity to UserIdentity, looks up its default security role and
            // compares the role type with 1.
            return LookUpManager.SecurityRoles[((UserIdentity)Authentication.Instance.CurrentIdentity).DefaultSecurityRole].RoleType == 1;
        }

        /// <summary>
        /// See base for more details
        /// </summary>
        protected override string[] ConstraintValues()
        {
            // Returns the table name and this schedule's Name, in that order, for the base class.
            var values = new[] { BusinessSchedule.TableName, this.Name };
            return values;
        }
        #endregion
    }
}
