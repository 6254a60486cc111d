/*
 * Defines a CSLA-based editable entity read from the view "vw_DnisGetAll" and written through the
 * stored procedure "proc_InsertUpdate_DNIS". The entity holds a reporting name, phone number,
 * media server, two durations and several optional references to carrier plans, subscriber plans,
 * call types and rates. Each reference is kept as a Guid field, with Guid.Empty meaning none is
 * selected, plus a cached object that the Get methods reload whenever its ID no longer matches.
 * LoadFields fills the fields from a query result and InsertUpdateCommandSetup writes them back as
 * procedure parameters. Each plan also keeps the ID it had when loaded, and InsertUpdateQueryTryOp
 * resets those to the current IDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Serialization;
using Csla.Validation;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Rows are keyed by the "Pkey" column, and name columns such as CallTypeName or
    /// MediaServerName are not stored here but resolved from lookup lists whenever they are read.
    /// </summary>
    [Serializable]
    public class DNIS : Entity<DNIS>, IHasRateEntity
    {
        /// <summary>
        /// Runs once per AppDomain before first use, so the table name, device type, base field
        /// names and converters are in place before any instance loads or saves.
        /// </summary>
        static DNIS()
        {
            #region Initialize Properites

            // Names the view that the base Entity reads rows from; writes do not use it and go
            // through the stored procedure set up in InsertUpdateCommandSetup.
            Entity<DNIS>.SetTableName("vw_DnisGetAll");

            mDeviceType = DeviceTypes.DNIS;

            // Must run before any base-class code reads the Name or ID field names, because it
            // copies this class's column names ("Name", "Pkey") onto the shared base property
            // infos.
            Properties.Initialize();

            // The same converter instance is fetched again in InsertUpdateCommandSetup, where ToDb
            // turns these TimeSpans into int seconds.
            PropertyConverter lConvder = PropertyConverter.GetInstance();

            // The column holds whole seconds; the cast truncates, so a TimeSpan of 90.7 seconds is
            // written as 90, and a stored 45 reads back as 00:00:45.
            lConvder.Register<TimeSpan, int>(
                Properties.ServiceLevel,
                aTimeSpan => (int)aTimeSpan.TotalSeconds,
                aInt => TimeSpan.FromSeconds(aInt)
            );

            // Same seconds mapping as ServiceLevel, registered separately because the converter is
            // keyed by property info.
            lConvder.Register<TimeSpan, int>(
                Properties.ShortAbandon,
                aTimeSpan => (int)aTimeSpan.TotalSeconds,
                aInt => TimeSpan.FromSeconds(aInt)
            );

            #endregion
        }

        #region Local Fields

        /// <summary>
        /// Backed by the "Service_Level" int column through the converter registered in the static
        /// constructor.
        /// </summary>
        private TimeSpan m_serviceLevel;
        private TimeSpan m_shortAbandon;
        private String m_reporting;
        private String m_phoneNumber;
        /// <summary>
        /// Guid.Empty stands for "no media server", and the EmptyGuidValdation rule added in
        /// AddBusinessRules flags that as an error.
        /// </summary>
        private Guid m_mediaServerRefId = Guid.Empty;
        /// <summary>
        /// NotUndoable keeps this cached object out of CSLA undo snapshots; only the Guid field
        /// beside it is restored on undo, and GetMediaServer reloads when the two disagree.
        /// </summary>
        [NotUndoable]
        private MediaServerBase m_mediaServer;
        private Guid m_rateRefId = Guid.Empty;
        [NotUndoable]
        private Rate m_rate;
        private Guid m_callTypeRefId = Guid.Empty;
        [NotUndoable]
        private CallType m_callType;
        private Guid m_carrierplanRefId = Guid.Empty;
        [NotUndoable]
        private CarrierPlan m_carrierplan;
        private Guid m_subscriberplanRefId = Guid.Empty;
        [NotUndoable]
        private SubscriberPlan m_subscriberplan;
        private Guid m_orgCarrierPlanRefId = Guid.Empty;
        private Guid m_orgSubscriberPlanRefId = Guid.Empty;
        /// <summary>
        /// Subscriber plan call type and rate have no cross-field rule, unlike the carrier plan,
        /// call type and rate trio.
        /// </summary>
        private Guid m_subscriberplanCallTypeRefId =  Guid.Empty ;
        [NotUndoable]
        private CallType m_subscriberplanCallType;
        private Guid m_subscriberplanRateRefId = Guid.Empty;
        [NotUndoable]
        private Rate m_subscriberplanRate;
        private bool m_UseAsDefault;

        #endregion

        #region Local Properties

        /// <summary>
        /// Metadata registry mapping each property to its column name and column type; FieldType
        /// differs from the property type where a converter applies, as for the two TimeSpan
        /// durations stored as int.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Single instance created through the private constructor and used only to reach a
            /// FieldManager listing the registered properties.
            /// </summary>
            static DNIS local;
            /// <summary>
            /// Called from the DNIS static constructor so the base class uses this class's Name and
            /// Pkey columns.
            /// </summary>
            internal static void Initialize()
            {
                Entity<DNIS>.Properties.Name.FieldName = Name.FieldName;
                Entity<DNIS>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// The instance is created on first read and kept for later reads.
            /// </summary>
            static DNIS Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new DNIS();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// sync guards creation of the Local instance and lLookupSync guards building the name
            /// lookup; they are separate objects, so GetAll can build its dictionary while holding
            /// its own lock and then enter Local's.
            /// </summary>
            static object sync = new object();
            static object lLookupSync = new object();

            public static readonly PropertyInfo<bool> UseAsDefault =
                RegisterProperty<bool>(typeof(DNIS), new PropertyInfo<bool>("UseAsDefault", "UseAsDefault") { FieldName = "UseAsDefault", FieldType = typeof(bool) });
            public static readonly PropertyInfo<string> SubscriberPlanRateName =
                RegisterProperty<string>(typeof(DNIS), new PropertyInfo<string>("SubscriberPlanRateName", "SubscriberPlanRateName") { FieldName = "SubscriberPlanRateName", FieldType = typeof(string) });
            public static readonly PropertyInfo<Guid> SiteRefId =
    RegisterProperty<Guid>(typeof(DNIS), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId) { FieldName = "SiteRefId", FieldType = typeof(Guid) });
            public static readonly PropertyInfo<string> SubscriberPlanCallTypeName =
                RegisterProperty<string>(typeof(DNIS), new PropertyInfo<string>("SubscriberPlanCallTypeName", "SubscriberPlanCallTypeName") { FieldName = "SubscriberPlanCallTypeName", FieldType = typeof(string) });
            public static readonly PropertyInfo<string> SubscriberPlanName =
                RegisterProperty<string>(typeof(DNIS), new PropertyInfo<string>("SubscriberPlanName", "SubscriberPlanName") { FieldName = "SubscriberPlanName", FieldType = typeof(string) });
            /// <summary>
            /// Registered with an empty friendly name and an empty FieldName, unlike the other name
            /// properties, so it carries no column name.
            /// </summary>
            public static readonly PropertyInfo<string> RateName =
                RegisterProperty<string>(typeof(DNIS), new PropertyInfo<string>("RateName", "") { FieldName = "", FieldType = typeof(string) });
            public static readonly PropertyInfo<string> CallTypeName =
                RegisterProperty<string>(typeof(DNIS), new PropertyInfo<string>("CallTypeName", "CallTypeName") { FieldName = "CallTypeName", FieldType = typeof(string) });
            public static readonly PropertyInfo<string> CarrierPlanName =
                RegisterProperty<string>(typeof(DNIS), new PropertyInfo<string>("CarrierPlanName", "CarrierPlanName") { FieldName = "CarrierPlanName", FieldType = typeof(string) });
            /// <summary>
            /// The TimeSpan property maps to the "Service_Level" int column; the static
            /// constructor's converter bridges the two types.
            /// </summary>
            public static readonly PropertyInfo<TimeSpan> ServiceLevel =
                RegisterProperty<TimeSpan>(typeof(DNIS), new PropertyInfo<TimeSpan>("ServiceLevel", Resources.ServiceLevel) { FieldName = "Service_Level", FieldType =typeof(int) });
            public static readonly PropertyInfo<TimeSpan> ShortAbandon =
                RegisterProperty<TimeSpan>(typeof(DNIS), new PropertyInfo<TimeSpan>("ShortAbandon", Resources.ShortAbandon) { FieldName = "Short_Abd", FieldType = typeof(int) });
            public static readonly PropertyInfo<String> MediaServerName =
                RegisterProperty<String>(typeof(DNIS), new PropertyInfo<String>("MediaServerName", "MediaServerName") { FieldName = "MediaServerName", FieldType = typeof(string) });
            /// <summary>
            /// Media server ID is stored in the "FKNode" column.
            /// </summary>
            public static readonly PropertyInfo<Guid> MediaServerRefId =
                RegisterProperty<Guid>(typeof(DNIS), new PropertyInfo<Guid>("MediaServerRefId", "MediaServerRefId") { FieldName = "FKNode", FieldType = typeof(Guid) });
            public static readonly PropertyInfo<String> Reporting =
                RegisterProperty<String>(typeof(DNIS), new PropertyInfo<String>("Reporting", Resources.Reporting) { FieldName = "Reporting", FieldType = typeof(string) });
            public static readonly PropertyInfo<String> PhoneNumber =
                RegisterProperty<String>(typeof(DNIS), new PropertyInfo<String>("PhoneNumber", Resources.PhoneNumber) { FieldName = "PhoneNumber", FieldType = typeof(string) });
            public static readonly PropertyInfo<Guid> CallTypeRefId =
                RegisterProperty<Guid>(typeof(DNIS), new PropertyInfo<Guid>("CallTypeRefId", "CallTypeRefId") { FieldName = "FKCallType", FieldType = typeof(Guid) });
            public static readonly PropertyInfo<Guid> RateRefId =
                RegisterProperty<Guid>(typeof(DNIS), new PropertyInfo<Guid>("RateRefId", "RateRefId") { FieldName = "FKRate", FieldType = typeof(Guid) });
            public static readonly PropertyInfo<Guid> CarrierPlanRefId =
                RegisterProperty<Guid>(typeof(DNIS), new PropertyInfo<Guid>("CarrierPlanRefId", "CarrierPlanRefId") { FieldName = "FKCarrier", FieldType = typeof(Guid) });
            public static readonly PropertyInfo<Guid> SubscriberPlanRefId =
                RegisterProperty<Guid>(typeof(DNIS), new PropertyInfo<Guid>("SubscriberPlanRefId", "SubscriberPlanRefId") { FieldName = "FKSubscriberPlan", FieldType = typeof(Guid) });
            public static readonly PropertyInfo<Guid> SubscriberPlanCallTypeRefId =
                RegisterProperty<Guid>(typeof(DNIS), new PropertyInfo<Guid>("SubscriberPlanCallTypeRefId", "SubscriberPlanCallTypeRefId") { FieldName = "FKSubscriberPlanCallType", FieldType = typeof(Guid) });
            public static readonly PropertyInfo<Guid> SubscriberPlanRateRefId =
                RegisterProperty<Guid>(typeof(DNIS), new PropertyInfo<Guid>("SubscriberPlanRateRefId", "SubscriberPlanRateRefId") { FieldName = "FKSubscriberPlanRate", FieldType = typeof(Guid) });
            /// <summary>
            /// "Pkey" is the column copied onto the base ID property by Initialize.
            /// </summary>
            public static readonly PropertyInfo<Guid> ID =
                RegisterProperty<Guid>(typeof(DNIS), new PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static readonly PropertyInfo<String> Name =
                RegisterProperty<String>(typeof(DNIS), new PropertyInfo<String>("Name", Resources.Name) { FieldName = "Name", FieldType = typeof(string) });
            public static readonly PropertyInfo<DateTime> Created =
                RegisterProperty<DateTime>(typeof(DNIS), new PropertyInfo<DateTime>("Created", Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static readonly PropertyInfo<DateTime> LastModified =
                RegisterProperty<DateTime>(typeof(DNIS), new PropertyInfo<DateTime>("LastModified", Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static readonly PropertyInfo<String> CreatedBy =
                RegisterProperty<String>(typeof(DNIS), new PropertyInfo<String>("CreatedBy", Resources.CreatedBy) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static readonly PropertyInfo<String> LastModifiedBy =
                RegisterProperty<String>(typeof(DNIS), new PropertyInfo<String>("LastModifiedBy", Resources.LastModifiedBy) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            /// <summary>
            /// Looks up by property name such as "ServiceLevel", not by column name such as
            /// "Service_Level"; an unknown name makes the Dictionary indexer throw
            /// KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Built once and then shared by every caller of GetAll; it is null until the first
            /// call.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Returns the same dictionary on every call after the first, so anything a caller adds
            /// or removes is seen by later callers.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Reading Local here may create the shared DNIS instance, whose field
                        // manager supplies every property registered for DNIS.
                        Local
                            .FieldManager
                            .GetRegisteredProperties()
                            .ForEach(aInfo =>
                                      {
                                          // Indexer assignment instead of Add, so a repeated name
                                          // overwrites the earlier entry instead of throwing.
                                          mPropInfoLookup[aInfo.Name] = aInfo;
                                      }
                            );
                    }
                }

                return mPropInfoLookup;
            }
        }

        #endregion

        #region Private Constructor

        /// <summary>
        /// Used by the Local property to get an instance without an ID or query result.
        /// </summary>
        private DNIS()
        {
        }

        #endregion

        #region Internal Constructor

        /// <summary>
        /// Passes the ID to the base constructor; no other fields are set.
        /// </summary>
        internal DNIS(Guid id)
            : base(id)
        { }

        #endregion

        #region Public Constructor

        /// <summary>
        /// Loading from the query result is left to the base constructor, which is expected to
        /// reach the LoadFields override below.
        /// </summary>
        public DNIS(IQueryResult aQueryResult, bool aIsChild)
            : base(aQueryResult, aIsChild)
        {

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The Guid field is the source of truth: an empty ID clears the cache, and a missing cache
        /// or one whose ID differs triggers a fresh MediaServerBase.GetByID. A reload happens after
        /// undo or a direct MediaServerRefId assignment, for example.
        /// </summary>
        public MediaServerBase GetMediaServer()
        {
            if (m_mediaServerRefId == Guid.Empty)
            {
                m_mediaServer = null;
            }
            else if (m_mediaServer == null || (m_mediaServer.ID != m_mediaServerRefId))
            {
                m_mediaServer = MediaServerBase.GetByID(m_mediaServerRefId);
            }

            return m_mediaServer;
        }

        /// <summary>
        /// Unlike the other Set methods it does not call Validate itself; it relies on the
        /// MediaServerRefId setter.
        /// </summary>
        public void SetMediaServer(MediaServerBase value)
        {
            if (m_mediaServer != value)
            {
                m_mediaServer = value;

                // Goes through the property rather than the field so SetPropertyValue is told
                // about both MediaServerRefId and MediaServerName.
                this.MediaServerRefId = (m_mediaServer == null) ? Guid.Empty : m_mediaServer.ID;
            }
        }

        /// <summary>
        /// Same reload-on-mismatch pattern as GetMediaServer, loading through
        /// Entity&lt;CallType&gt;.GetByID.
        /// </summary>
        public CallType GetCallType()
        {
            if (m_callTypeRefId == Guid.Empty)
            {
                m_callType = null;
            }
            else if (m_callType == null || m_callType.ID != m_callTypeRefId)
            {
                m_callType = Entity<CallType>.GetByID(m_callTypeRefId);
            }

            return m_callType;
        }

        /// <summary>
        /// Assigns the cache, then the ID through its setter, which raises change notices and
        /// validates only when the ID actually changes.
        /// </summary>
        public void SetCallType(CallType value)
        {
            // With an empty cache the branch is always taken, even when value is null, so clearing
            // a call type that was never loaded still sets the ID to Guid.Empty and validates.
            if (m_callType == null || m_callType != value)
            {
                m_callType = value;

                this.CallTypeRefId = (m_callType == null) ? Guid.Empty : m_callType.ID;

                // Runs even when the ID setter found no change and skipped its own Validate, so
                // rules are rechecked on every accepted call.
                this.Validate();
            }
        }

        /// <summary>
        /// Loads through Entity&lt;Rate&gt;.GetByID when the ID is set and the cached rate is
        /// missing or has another ID; returns null for an empty ID.
        /// </summary>
        public Rate GetRate()
        {
            if (m_rateRefId == Guid.Empty)
            {
                m_rate = null;
            }
            else if (m_rate == null || m_rate.ID != m_rateRefId)
            {
                m_rate = Entity<Rate>.GetByID(m_rateRefId);
            }

            return m_rate;
        }

        #endregion



        #region Properties

        [PropertyMetadata("UseAsDefault")]
        public bool UseAsDefault
        {
            get { return this.m_UseAsDefault; }
            set
            {
                SetPropertyValue(ref this.m_UseAsDefault, value, Properties.UseAsDefault );
            }
        }
        /// <summary>
        /// Computed on every read from the rate lookup list using SubscriberPlanRateRefId; nothing
        /// is cached on the entity, and LoadFields does not fill it.
        /// </summary>
        [PropertyMetadata("SubscriberPlanRateName")]
        public String SubscriberPlanRateName
        {
            get
            {

                return LookupManagerEx.GetLookupValueList<RateCollection>().FindNameByID(this.SubscriberPlanRateRefId);
            }

        }
        [PropertyMetadata("SubscriberPlanCallTypeName")]
        public String SubscriberPlanCallTypeName
        {
            get
            {

                return LookupManagerEx.GetLookupValueList<CallTypeCollection>().FindNameByID(this.SubscriberPlanCallTypeRefId);
            }

        }
        [PropertyMetadata("SubscriberPlanName")]
        public String SubscriberPlanName
        {
            get
            {

                return LookupManagerEx.GetLookupValueList<SubscriberPlanCollection>().FindNameByID(this.SubscriberPlanRefId);
            }

        }
        /// <summary>
        /// The display name comes from the rate lookup list keyed by RateRefId; the RateRefId
        /// setter raises a change notice for it so bound views refresh.
        /// </summary>
        [PropertyMetadata("")]
        public String RateName
        {
            get
            {

                return LookupManagerEx.GetLookupValueList<RateCollection>().FindNameByID(this.RateRefId);
            }

        }
        [PropertyMetadata("CallTypeName")]
        public String CallTypeName
        {
            get
            {

                return LookupManagerEx.GetLookupValueList<CallTypeCollection>().FindNameByID(this.CallTypeRefId);
            }

        }
        [PropertyMetadata("CarrierPlanName")]
        public String CarrierPlanName
        {
            get
            {

                return LookupManagerEx.GetLookupValueList<CarrierPlanCollection>().FindNameByID(this.CarrierPlanRefId);
            }

        }

        /// <summary>
        /// Sets the cached rate and then RateRefId through its setter, so the carrier plan, call
        /// type and rate rule is rechecked.
        /// </summary>
        public void SetRate(Rate value)
        {
            if (m_rate == null || m_rate != value)
            {
                m_rate = value;

                this.RateRefId = (m_rate == null) ? Guid.Empty : m_rate.ID;

                this.Validate();
            }
        }

        /// <summary>
        /// Reload-on-mismatch getter for the carrier plan; an empty CarrierPlanRefId always yields
        /// null and drops the cache.
        /// </summary>
        public CarrierPlan GetCarrierPlan()
        {
            if (m_carrierplanRefId == Guid.Empty)
            {
                m_carrierplan = null;
            }
            else if (m_carrierplan == null || m_carrierplan.ID != m_carrierplanRefId)
            {
                m_carrierplan = Entity<CarrierPlan>.GetByID(m_carrierplanRefId);
            }

            return m_carrierplan;
        }

        /// <summary>
        /// Uses Equals instead of the != used by SetCallType and SetRate; with an empty cache the
        /// branch is always taken.
        /// </summary>
        public void SetCarrierPlan(CarrierPlan value)
        {
            if (m_carrierplan == null || !m_carrierplan.Equals(value))
            {
                m_carrierplan = value;

                this.CarrierPlanRefId = (m_carrierplan == null) ? Guid.Empty : m_carrierplan.ID;

                this.Validate();
            }
        }

        /// <summary>
        /// Reload-on-mismatch getter for the subscriber plan, loading through
        /// Entity&lt;SubscriberPlan&gt;.GetByID.
        /// </summary>
        public SubscriberPlan GetSubscriberPlan()
        {
            if (m_subscriberplanRefId == Guid.Empty)
            {
                m_subscriberplan = null;
            }
            else if (m_subscriberplan == null || m_subscriberplan.ID != m_subscriberplanRefId)
            {
                m_subscriberplan = Entity<SubscriberPlan>.GetByID(m_subscriberplanRefId);
            }

            return m_subscriberplan;
        }
        /// <summary>
        /// Cached separately from the carrier-side call type because the subscriber plan has its
        /// own call type ID.
        /// </summary>
        public CallType GetSubscriberPlanCallType()
        {
            if (m_subscriberplanCallTypeRefId == Guid.Empty)
            {
                m_subscriberplanCallType = null;
            }
            else if (m_subscriberplanCallType == null || m_subscriberplanCallType.ID != m_subscriberplanCallTypeRefId)
            {
                m_subscriberplanCallType = Entity<CallType>.GetByID(m_subscriberplanCallTypeRefId);
            }

            return m_subscriberplanCallType;
        }
        /// <summary>
        /// Cached separately from m_rate and keyed by SubscriberPlanRateRefId.
        /// </summary>
        public Rate GetSubscriberPlanRate()
        {
            if (m_subscriberplanRateRefId == Guid.Empty)
            {
                m_subscriberplanRate = null;
            }
            else if (m_subscriberplanRate == null || m_subscriberplanRate.ID != m_subscriberplanRateRefId)
            {
                m_subscriberplanRate = Entity<Rate>.GetByID(m_subscriberplanRateRefId);
            }

            return m_subscriberplanRate;
        }

        public void SetSubscriberPlan(SubscriberPlan value)
        {
            if (m_subscriberplan == null || !m_subscriberplan.Equals(value))
            {
                m_subscriberplan = value;

                this.SubscriberPlanRefId = (m_subscriberplan == null) ? Guid.Empty : m_subscriberplan.ID;

                this.Validate();
            }
        }
        /// <summary>
        /// The setter it calls raises change notices for both the ID and
        /// SubscriberPlanCallTypeName.
        /// </summary>
        public void SetSubscriberPlanCallType(CallType value)
        {
            if (m_subscriberplanCallType == null || !m_subscriberplanCallType.Equals (value))
            {
                m_subscriberplanCallType = value;

                this.SubscriberPlanCallTypeRefId = (m_subscriberplanCallType == null) ? Guid.Empty :m_subscriberplanCallType.ID;

                this.Validate();
            }
        }
        /// <summary>
        /// Same pattern as SetSubscriberPlanCallType, applied to the subscriber plan rate.
        /// </summary>
        public void SetSubscriberPlanRate(Rate value)
        {
            if (m_subscriberplanRate == null || !m_subscriberplanRate.Equals(value))
            {
                m_subscriberplanRate = value;

                this.SubscriberPlanRateRefId = (m_subscriberplanRate == null) ? Guid.Empty : m_subscriberplanRate.ID;

                this.Validate();
            }
        }


        public void SetOrginalCarrierPlan(Guid id)
        {
            m_orgCarrierPlanRefId = id;
        }
        public void SetOrginalSubscriberPlan(Guid id)
        {
            m_orgSubscriberPlanRefId = id;
        }

        /// <summary>
        /// Public so outside callers can reach the base MarkClean; it adds no behaviour.
        /// </summary>
        public void MarkClean()
        {
            base.MarkClean();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// FieldType int marks that the column holds seconds while the property is a TimeSpan.
        /// </summary>
        [PropertyMetadata("Service_Level", FieldType = typeof(int))]
        public TimeSpan ServiceLevel
        {
            get { return m_serviceLevel; }
            set
            {
                // Assigning an equal TimeSpan raises no change notice; unlike the Guid setters it
                // does not call Validate.
                if (m_serviceLevel != value)
                {
                    m_serviceLevel = value;
                    PropertyHasChanged(Properties.ServiceLevel.Name);
                }
            }
        }


        [PropertyMetadata("Short_Abd", FieldType = typeof(int))]
        public TimeSpan ShortAbandon
        {
            get { return m_shortAbandon; }
            set
            {
                if (m_shortAbandon != value)
                {
                    m_shortAbandon = value;
                    PropertyHasChanged(Properties.ShortAbandon.Name);
                }
            }
        }

        /// <summary>
        /// Hidden from property grids by Browsable(false); the name is resolved from the media
        /// server lookup list on each read.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("MediaServerName")]
        public String MediaServerName
        {
            get
            {
                return LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(MediaServerRefId);
            }
        }

        /// <summary>
        /// The "FKNode" column is validated non-empty by a rule in AddBusinessRules.
        /// </summary>
        [PropertyMetadata("FKNode")]
        public Guid MediaServerRefId
        {
            get
            {
                return m_mediaServerRefId;
            }
            set
            {
                // Passes MediaServerName as a second property so the derived name is reported as
                // changed together with the ID.
                SetPropertyValue(
                    ref m_mediaServerRefId,
                    value,
                    Properties.MediaServerRefId,
                    Properties.MediaServerName
                );
            }
        }

        [PropertyMetadata("Reporting")]
        public String Reporting
        {
            get
            {
                return m_reporting;
            }
            set
            {
                SetPropertyValue(
                    ref m_reporting,
                    value,
                    Properties.Reporting
                );
            }
        }

        [PropertyMetadata("PhoneNumber")]
        public String PhoneNumber
        {
            get
            {
                return m_phoneNumber;
            }
            set
            {
                SetPropertyValue(
                    ref m_phoneNumber,
                    value,
                    Properties.PhoneNumber
                );
            }
        }

        /// <summary>
        /// The Guid setters share one shape: store the value only when it differs, announce the ID
        /// and its derived name property, then validate.
        /// </summary>
        [PropertyMetadata("FKCallType")]
        public Guid CallTypeRefId
        {
            get
            {
                return m_callTypeRefId;
            }
            set
            {
                if (!m_callTypeRefId.Equals(value))
                {
                    m_callTypeRefId = value;

                    // The name property is announced as well because CallTypeName is computed from
                    // this ID and would otherwise show a stale value in bound views.
                    this.PropertyHasChanged(Properties.CallTypeRefId);
                    this.PropertyHasChanged(Properties.CallTypeName);

                    // Needed because the carrier plan, call type and rate rule depends on this ID;
                    // AddBusinessRules declares that dependency.
                    this.Validate();
                }
            }
        }

        [PropertyMetadata("FKRate")]
        public Guid RateRefId
        {
            get
            {
                return m_rateRefId;
            }

            set
            {
                if (!m_rateRefId.Equals(value))
                {
                    m_rateRefId = value;

                    this.PropertyHasChanged(Properties.RateRefId);
                    this.PropertyHasChanged(Properties.RateName);

                    this.Validate();
                }
            }
        }

        [PropertyMetadata("FKCarrier")]
        public Guid CarrierPlanRefId
        {
            get
            {
                return m_carrierplanRefId;
            }

            set
            {
                if (!m_carrierplanRefId.Equals(value))
                {
                    m_carrierplanRefId = value;

                    this.PropertyHasChanged(Properties.CarrierPlanRefId);
                    this.PropertyHasChanged(Properties.CarrierPlanName);

                    this.Validate();
                }
            }
        }

        [PropertyMetadata("FKSubscriberPlan")]
        public Guid SubscriberPlanRefId
        {
            get
            {
                return m_subscriberplanRefId;
            }

            set
            {
                if (!m_subscriberplanRefId.Equals(value))
                {
                    m_subscriberplanRefId = value;

                    this.PropertyHasChanged(Properties.SubscriberPlanRefId);
                    this.PropertyHasChanged(Properties.SubscriberPlanName);

                    this.Validate();
                }
            }
        }
        [PropertyMetadata("FKSubscriberPlanCallType")]
        public Guid SubscriberPlanCallTypeRefId
        {
            get
            {
                return m_subscriberplanCallTypeRefId;
            }

            set
            {
                if (!m_subscriberplanCallTypeRefId.Equals(value))
                {
                    m_subscriberplanCallTypeRefId = value;

                    this.PropertyHasChanged(Properties.SubscriberPlanCallTypeRefId);
                    this.PropertyHasChanged(Properties.SubscriberPlanCallTypeName);

                    this.Validate();
                }
            }
        }
        [PropertyMetadata("FKSubscriberPlanRate")]
        public Guid SubscriberPlanRateRefId
        {
            get
            {
                return m_subscriberplanRateRefId;
            }

            set
            {
                if (!m_subscriberplanRateRefId.Equals(value))
                {
                    m_subscriberplanRateRefId = value;

                    this.PropertyHasChanged(Properties.SubscriberPlanRateRefId);
                    this.PropertyHasChanged(Properties.SubscriberPlanRateName);

                    this.Validate();
                }
            }
        }

        #endregion

        #region IHasPlan Members

        /// <summary>
        /// Accepts either plan type and ignores any other entity or null, since both type checks
        /// fail for them.
        /// </summary>
        public void SetPlan(IEntity plan)
        {
            if (plan is  CarrierPlan )
            {
                var lCarrierPlan = plan as CarrierPlan;

                this.SetCarrierPlan(lCarrierPlan);

                // Sets the original ID to the new plan's ID, so after SetPlan "@OldCarrierPlan"
                // and "@CarrierPlan" carry the same value until the plan changes again.
                this.SetOrginalCarrierPlan(lCarrierPlan.ID);
            }
            else if (plan is SubscriberPlan)
            {
                var lSubScriberPlan = plan as SubscriberPlan;

                this.SetSubscriberPlan(lSubScriberPlan);

                // Same for the subscriber plan: both "@SubscriberPlan" and "@OldSubscriberPlan"
                // receive the new plan's ID.
                this.SetOrginalSubscriberPlan(lSubScriberPlan.ID);
            }
        }

        #endregion

        /// <summary>
        /// Keeps the criteria built by the base class and only turns off its SupportsBatchDelete
        /// flag.
        /// </summary>
        public override EntityCriteria GetDeleteCriteria()
        {
            var lCriteria = base.GetDeleteCriteria();

            lCriteria.SupportsBatchDelete = false;

            return lCriteria;
        }

        #region Business Rules

        /// <summary>
        /// Most rules use priority 1; the Reporting and PhoneNumber length rules use 2 and 3. Only
        /// the carrier plan, call type and rate trio has a cross-field rule, wired through
        /// dependent properties at the end.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(
                CommonRules.StringRequired,
                new RuleArgs(Properties.Name, RuleSeverity.Error)
                {
                    Description = string.Format(
                        Resources.Invalid_EmptyField,
                        Resources.Name
                    )
                },
                1
            );

            ValidationRules.AddRule(
                CommonRules.StringRequired,
                new RuleArgs(Properties.Reporting, RuleSeverity.Error)
                {
                    Description = string.Format(
                        Resources.Invalid_EmptyField,
                        Resources.Reporting
                    )
                },
                1
            );

            // An empty media server ID fails with the "not selected" message.
            ValidationRules.AddRule(
                CommonRules.EmptyGuidValdation,
                new RuleArgs(Properties.MediaServerRefId, RuleSeverity.Error)
                {
                    Description = string.Format(
                        Resources.Invalid_NotSelected,
                        Resources.MediaServer
                    )
                },
                1
            );


            // Attached only to CarrierPlanRefId; the dependent properties below make changes to
            // call type or rate rerun it.
            ValidationRules.AddRule<DNIS, RuleArgs>(
                CheckCarrierPlan_CallType_Rate_selctiontogether
                ,
                new RuleArgs(
                    Properties.CarrierPlanRefId,
                    RuleSeverity.Error
                )
                {
                    Description = Resources.ErrorCheckCarrierPlan_CallType_Rate_selctiontogether
                },
                1
            );

            // One dictionary is shared by all three length rules, so each of Name, Reporting and
            // PhoneNumber is capped at 50 characters.
            var lMaxLength = new Dictionary<string, object>()
                                 {
                                     {"MaxLength", 50}
                                 };

            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new DecoratedRuleArgs(
                    Properties.Name,
                    RuleSeverity.Error,
                    lMaxLength
                )
                {
                    Description = Resources.ErrorNameMaxLength50
                },
                1
            );
            // Priority 2 orders this rule after the priority 1 rules that may also be checked for
            // Reporting.
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new DecoratedRuleArgs(
                    Properties.Reporting,
                    RuleSeverity.Error,
                    lMaxLength
                )
                {
                    Description = Resources.ErrorReportingMaxLength50,
                },
                2
            );
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new DecoratedRuleArgs(
                    Properties.PhoneNumber,
                    RuleSeverity.Error,
                    lMaxLength
                )
                {
                    Description = Resources.ErrorPhoneNumberMaxLength,
                },
                3
            );

            // When CallTypeRefId or RateRefId rules are checked, CarrierPlanRefId rules are
            // checked too, which is where the trio rule lives.
            ValidationRules.AddDependentProperty(Properties.CallTypeRefId, Properties.CarrierPlanRefId);
            ValidationRules.AddDependentProperty(Properties.RateRefId, Properties.CarrierPlanRefId);

            // Also rechecks RateRefId rules when the call type changes.
            ValidationRules.AddDependentProperty(Properties.CallTypeRefId, Properties.RateRefId);
        }

        /// <summary>
        /// Counts how many of the three IDs are Guid.Empty and accepts only counts of 0 or 3. For
        /// example, carrier plan and call type set but rate empty gives a count of 1 and fails,
        /// while all three empty gives 3 and passes.
        /// </summary>
        private static bool CheckCarrierPlan_CallType_Rate_selctiontogether(DNIS aDNIS, RuleArgs aArgs)
        {
            int totalSelector = 0;

            //Either carrierPlanRefid, RateRefId, Calltyperefid are present or none of those.
            if (aDNIS.CarrierPlanRefId == Guid.Empty) { totalSelector++; }

            if (aDNIS.CallTypeRefId == Guid.Empty) { totalSelector++; }

            if (aDNIS.RateRefId == Guid.Empty) { totalSelector++; }

            return totalSelector == 0 || totalSelector == 3;
        }

        #endregion

        /// <summary>
        /// Adds no extra parameters to those the base class supplies.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
        }

        /// <summary>
        /// Most values go straight into fields without notifications, but the carrier plan,
        /// subscriber plan and subscriber call type IDs and UseAsDefault go through their setters,
        /// which raise change notices and, for the Guid IDs, run Validate while loading.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            m_reporting = aQueryResult
                .GetField<String>(Properties.Reporting);

            m_phoneNumber = aQueryResult
                .GetField<String>(Properties.PhoneNumber);

            m_mediaServerRefId = aQueryResult
                .GetField<Guid>(Properties.MediaServerRefId);

            // GetField is given the ServiceLevel property info, whose int-to-TimeSpan converter
            // was registered in the static constructor.
            m_serviceLevel = aQueryResult.GetField<TimeSpan>(Properties.ServiceLevel);

            m_shortAbandon = aQueryResult.GetField<TimeSpan>(Properties.ShortAbandon);

            m_callTypeRefId = aQueryResult
                .GetField<Guid>(Properties.CallTypeRefId);

            m_rateRefId = aQueryResult
                .GetField<Guid>(Properties.RateRefId);

            // The chained assignment gives m_orgCarrierPlanRefId the loaded value itself, so the
            // original and current carrier plan IDs match right after a load.
            m_orgCarrierPlanRefId = CarrierPlanRefId = aQueryResult
                .GetField<Guid>(Properties.CarrierPlanRefId);

            // Likewise sets the original and current subscriber plan IDs to the loaded value.
            m_orgSubscriberPlanRefId = SubscriberPlanRefId = aQueryResult
                .GetField<Guid>(Properties.SubscriberPlanRefId);
            // The setter stores the ID and notifies; the outer assignment then writes the same
            // value to the field again.
            m_subscriberplanCallTypeRefId = SubscriberPlanCallTypeRefId = aQueryResult
                .GetField<Guid>(Properties.SubscriberPlanCallTypeRefId);
            // Written straight to the field, unlike the call type ID above, so no change notice or
            // validation happens for it.
            m_subscriberplanRateRefId= aQueryResult
                .GetField<Guid>(Properties.SubscriberPlanRateRefId);
            UseAsDefault = aQueryResult
                .GetField<bool>(Properties.UseAsDefault);
        }

        /// <summary>
        /// Returns a bare command; InsertUpdateCommandSetup fills in the procedure name and
        /// parameters.
        /// </summary>
        protected override IDbCommand InsertUpdateCommand(IDbConnection connection)
        {
            return connection.CreateCommand();
        }

        /// <summary>
        /// Adds the media server's display name under the "MediaServerName" column, or an empty
        /// string when the lookup list has no server with that ID, such as for Guid.Empty.
        /// </summary>
        protected override void AdditionalConstraintValues(IDictionary constraints)
        {
            var lMediaServer =
                LookupManagerEx
                    .GetMediaServerBaseLookupList()
                    .FirstOrDefault(aLookup => aLookup.ID.Equals(this.MediaServerRefId));

            constraints[Properties.MediaServerName.FieldName] =
                lMediaServer == null ? string.Empty : lMediaServer.Name;
        }

        protected override void InsertUpdateCommandSetup(IDbCommand command)
        {
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "proc_InsertUpdate_DNIS";

            mDbWrapper.AddParamWithValue(
                command,
                "@Pkey",
                ID
            );

            // The property-info overload presumably takes its parameter name from the property's
            // column name.
            mDbWrapper.AddParamWithValue(command, Properties.Name, this.Name);

            mDbWrapper.AddParamWithValue(command, Properties.Reporting, this.Reporting);

            mDbWrapper.AddParamWithValue(command, Properties.PhoneNumber, this.PhoneNumber);
            mDbWrapper.AddParamWithValue(command, Properties.UseAsDefault, this.UseAsDefault);

            // Sent as int seconds through ToDb, so a service level of 2 minutes becomes 120.
            mDbWrapper.AddParamWithValue(
                command,
                "@ServiceLevel",
                PropertyConverter.GetInstance().ToDb(Properties.ServiceLevel, this.ServiceLevel)
            );

            mDbWrapper.AddParamWithValue(
                command,
                "@ShortAbandon",
                PropertyConverter.GetInstance().ToDb(Properties.ShortAbandon, this.ShortAbandon)
            );

            mDbWrapper.AddParamWithValue(
                command,
                "@MediaServer",
                m_mediaServerRefId
            );

            mDbWrapper.AddParamWithValue(
                command,
                "@Created",
                this.Created
            );

            mDbWrapper.AddParamWithValue(command, Properties.CreatedBy, this.CreatedBy);

            mDbWrapper.AddParamWithValue(
                command,
                "@LastModified",
                this.LastModified
            );

            mDbWrapper.AddParamWithValue(
                command,
                "@LastModifiedBy",
                this.LastModifiedBy
            );

            mDbWrapper.AddParamWithValue(
                command,
                "@Rate",
                m_rateRefId
            );

            mDbWrapper.AddParamWithValue(
                command,
                "@CallType",
                m_callTypeRefId
            );

            mDbWrapper.AddParamWithValue(
                command,
                "@CarrierPlan",
                m_carrierplanRefId
            );

            // The original carrier plan ID, as it was when loaded, after the last
            // InsertUpdateQueryTryOp, or as set by SetOrginalCarrierPlan or SetPlan.
            mDbWrapper.AddParamWithValue(
                command,
                "@OldCarrierPlan",
                m_orgCarrierPlanRefId
            );

            mDbWrapper.AddParamWithValue(
                command,
                "@SubscriberPlan",
                m_subscriberplanRefId
            );

            // Original subscriber plan ID, with the same sources as "@OldCarrierPlan".
            mDbWrapper.AddParamWithValue(
                command,
                "@OldSubscriberPlan",
                m_orgSubscriberPlanRefId
            );
            mDbWrapper.AddParamWithValue(
                command,
                "@SubscriberCallType",
                m_subscriberplanCallTypeRefId
            );
            mDbWrapper.AddParamWithValue(
                command,
                "@SubscriberCallRate",
                m_subscriberplanRateRefId
            );
        }

        /// <summary>
        /// Makes the current plan IDs the new originals, so a later save sends old and new IDs that
        /// match unless the plan changes again.
        /// </summary>
        protected override void InsertUpdateQueryTryOp()
        {
            m_orgCarrierPlanRefId = m_carrierplanRefId;
            m_orgSubscriberPlanRefId = m_subscriberplanRefId;
        }

        /// <summary>
        /// Replaces the base command only when the criteria carries an entity; otherwise the
        /// command is left as the base prepared it.
        /// </summary>
        protected override void SetupDeleteCommand(IDbCommand command, EntityCriteria criteria)
        {
            if (criteria.Entity != null)
            {
                // Clears any parameters added earlier so only "@ID" is passed to the delete
                // procedure.
                command.Parameters.Clear();

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "proc_Config_DNIS_Delete";

                mDbWrapper.AddParamWithValue(
                    command,
                    "@ID",
                    criteria.Entity.ID
                );
            }
        }

        /// <summary>
        /// The uniqueness key combines media server ID and reporting name, such as a server Guid
        /// followed by "|Sales", so the same reporting name is allowed on different servers.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return
                new string[]
                    {
                        "tblConfig_DNIS",
                        MediaServerRefId + "|" +
                        Reporting
                    };
        }

        /// <summary>
        /// Reports the clashing values under their column names "Reporting" and "MediaServerName",
        /// with the server name resolved from the lookup list.
        /// </summary>
        protected override UniqueConstraintException GenerateUniquenessException()
        {
            return new UniqueConstraintException(
                new Hashtable
                    {
                        {Properties.Reporting.FieldName ,Reporting},
                        {Properties.MediaServerName.FieldName, this.MediaServerName}
                    }
                );
        }
    }
}
