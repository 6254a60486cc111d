/*
 * Defines a CSLA business entity for a carrier plan, which holds three digit-pattern trees
 * (inbound, internal and outbound), a minimum duration to cost, a lazily fetched DNIS collection,
 * and the trunk groups and media servers assigned to it. The nested Properties class registers
 * each property's metadata and column name, and the static constructor copies the Name and ID
 * column names into the generic Entity base. Pattern roots are loaded on demand from their stored
 * ids, and their change events are forwarded as changes of those ids, so edits inside a tree mark
 * the plan dirty and re-run its rules. Assignments live in two AssignmentHelper objects: pages are
 * loaded through them, and their pending additions and removals are written by the insert/update
 * pre-op (media servers) and post-op (trunk groups) hooks. OnBeforeSave parks the assigned lists
 * in temporary collections that OnAfterSave puts back, so OnAfterSave depends on OnBeforeSave
 * having run first on the same instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;
using System.Text;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    /// <summary>
    /// this class represents a carrier plan
    /// </summary>
    [Serializable]
    public class CarrierPlan: Entity<CarrierPlan>, IDigitPatternPlan
    {
        #region Properties
        /// <summary>
        /// Holds one registered PropertyInfo per persisted or bindable property, each carrying the
        /// column name in FieldName, plus a lazily built name-to-info lookup. Everything here is
        /// static and shared by all CarrierPlan instances.
        /// </summary>
        public static class Properties //: FieldNames
        {
            /// <summary>
            /// Single throwaway instance, used only to reach the field manager's list of registered
            /// properties when GetAll builds its lookup.
            /// </summary>
            private static CarrierPlan local;

            /// <summary>
            /// Assigned once in the static constructor below; Initialize and GetAll read them, so
            /// they must not be reassigned afterwards.
            /// </summary>
            public static PropertyInfo<Guid> InboundPatternRootRefId;
            public static PropertyInfo<Guid> InternalPatternRootRefId;
            public static PropertyInfo<Guid> OutboundPatternRootRefId;
            public static PropertyInfo<int> MinDurationToCost;
            public static PropertyInfo<TimeSpan> MinDurationToCostTime;
            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;
            public static PropertyInfo<Guid> SiteRefId;

            /// <summary>
            /// Creates the shared instance on first use through the private constructor, taking the
            /// sync lock around the creation; later calls return the cached instance.
            /// </summary>
            private static CarrierPlan Local
            {
                get
                {
                    //NOTE: Not sure why I have to do this. If I try to declare the instance in the class definition,
                    //it throws an executiong exception.
                    if (local == null)
                        lock (sync)
                        {
                            local = new CarrierPlan();
                        }
                    return local;
                }
            }

            /// <summary>
            /// Copies the Name and ID column names into the base Entity's own property infos, so
            /// generic base code that reads those infos uses this table's "Name" and "Pkey"
            /// columns. Reading Name.FieldName here runs the static constructor below first, so the
            /// values are already registered.
            /// </summary>
            internal static void Initialize()
            {
                Entity<CarrierPlan>.Properties.Name.FieldName = Name.FieldName;
                Entity<CarrierPlan>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// LookUp Table for Table Field Names
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Lock object for creating the shared Local instance.
            /// </summary>
            private static object sync = new object();
            /// <summary>
            /// Separate lock for building mPropInfoLookup, so building the lookup and creating
            /// Local, which GetAll triggers from inside this lock, use different lock objects.
            /// </summary>
            private static object lLookupSync = new object();

            /// <summary>
            /// global static constructor
            /// </summary>
            static Properties()
            {
                // Each registration passes the property name, a display label, a default value and
                // RelationshipTypes.PrivateField, which in CSLA marks the value as kept in a
                // private backing field rather than in the field manager; the initializer sets the
                // column name. The three pattern-root ids map to the FK* columns read in
                // LoadFields and written in AdditionalParams.
                InboundPatternRootRefId = RegisterProperty<global::System.Guid>(typeof(CarrierPlan), new PropertyInfo<Guid>("InboundPatternRootRefId", "InboundPatternRootRefId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKInboundPatternRoot", FieldType = typeof(Guid) });
                InternalPatternRootRefId = RegisterProperty<global::System.Guid>(typeof(CarrierPlan), new PropertyInfo<Guid>("InternalPatternRootRefId", "InternalPatternRootRefId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKInternalPatternRoot", FieldType = typeof(Guid) });
                OutboundPatternRootRefId = RegisterProperty<global::System.Guid>(typeof(CarrierPlan), new PropertyInfo<Guid>("OutboundPatternRootRefId", "OutboundPatternRootRefId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKOutboundPatternRoot", FieldType = typeof(Guid) });
                // The label comes from the resource file; the default of 0 means a plan with no
                // stored value costs calls of any duration from zero seconds.
                MinDurationToCost = RegisterProperty<global::System.Int32>(typeof(CarrierPlan), new PropertyInfo<int>("MinDurationToCost", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.MinDurationToCost, 0, RelationshipTypes.PrivateField) { FieldName = "MinDurationToCost", FieldType = typeof(global::System.Int32) });
                // Same underlying value as MinDurationToCost, exposed as a TimeSpan; the property
                // below converts between the two.
                MinDurationToCostTime = RegisterProperty<global::System.TimeSpan>(typeof(CarrierPlan), new PropertyInfo<TimeSpan>("MinDurationToCostTime", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.MinDurationToCostTime, TimeSpan.Zero, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(global::System.TimeSpan) });

                // Registers ID against the "Pkey" column; Initialize copies this name to the base,
                // and the media server and trunk group update statements also use it as their
                // WHERE column.
                ID = RegisterProperty<global::System.Guid>(typeof(CarrierPlan), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(global::System.Guid) });
                Name = RegisterProperty<global::System.String>(typeof(CarrierPlan), new PropertyInfo<string>("Name", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(global::System.String) });
                Created = RegisterProperty<global::System.DateTime>(typeof(CarrierPlan), new PropertyInfo<DateTime>("Created", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(global::System.DateTime) });
                LastModified = RegisterProperty<global::System.DateTime>(typeof(CarrierPlan), new PropertyInfo<DateTime>("LastModified", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(global::System.DateTime) });
                CreatedBy = RegisterProperty<global::System.String>(typeof(CarrierPlan), new PropertyInfo<string>("CreatedBy", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(global::System.String) });
                LastModifiedBy = RegisterProperty<global::System.String>(typeof(CarrierPlan), new PropertyInfo<string>("LastModifiedBy", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(global::System.String) });
                SiteRefId = RegisterProperty<global::System.Guid>(typeof(CarrierPlan), new PropertyInfo<Guid>("SiteRefId", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(global::System.Guid) });
            }

            /// <summary>
            /// Uses the dictionary indexer, so an unknown property name throws KeyNotFoundException
            /// instead of returning null.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the lookup once under the lock and returns the same shared dictionary on
            /// every call, so a caller that modifies it changes what every later GetBy sees.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // Checked inside the lock, so two threads calling at once build the dictionary
                    // only once.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Keys are the registered property names; if two infos shared a name, the
                        // later one would replace the earlier.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }
                // Returned outside the lock; after the first build the reference no longer
                // changes.
                return mPropInfoLookup;
            }
        }

        /// <summary>
        /// Returns a brand new, empty carrier plan
        /// </summary>
        /// <returns></returns>
        public static CarrierPlan EmptyCarrierPlan
        {
            // Each access builds a new instance through the private constructor, without
            // DataPortal.Create and without the pattern roots that New sets up, so
            // GetInboundPatternRoot and the other getters return null on it.
            get
            {
                return new CarrierPlan();
            }
        }

        #endregion

        /// <summary>
        /// Static constructor, sets the table name and initializes the field names
        /// </summary>
        static CarrierPlan()
        {
            // Sets the table name before any query builds its SQL from it; ConstraintValues and
            // the save code read it through CarrierPlan.TableName.
            Entity<CarrierPlan>.SetTableName("tblConfig_CA_CarrierPlan");
            // Runs after the table name is set and triggers the Properties static constructor, so
            // the base field names are in place before any CarrierPlan is created.
            CarrierPlan.Properties.Initialize();
        }

        /// <summary>
        /// Private constructor
        /// </summary>
        private CarrierPlan()
            : base()
        {

        }

        /// <summary>
        /// Builds a plan with a known id through the base class, without running DataPortal.Create
        /// or creating pattern roots.
        /// </summary>
        internal CarrierPlan(Guid aId)
            : base(aId)
        {

        }

        #region Constructors

        /// <summary>
        /// Public Constructor
        /// </summary>
        /// <param name="aResult">IQueryResult containing the data</param>
        /// <param name="aIsChild">True if this is a child of another SiteBase derived object</param>
        public CarrierPlan(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {

        }

        /// <summary>
        /// Convenience overload that picks a new random Guid as the primary key.
        /// </summary>
        public static CarrierPlan New()
        {
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// Creates the plan through the CSLA data portal, then gives it three fresh, empty
        /// digit-pattern trees. Each Set* call also copies the new root's ID into the matching ref
        /// id and raises a property change, so a new plan already refers to its three roots before
        /// the first save.
        /// </summary>
        public static CarrierPlan New(Guid id)
        {
            // The id is passed as the create criteria; how it is applied is left to the create
            // handler.
            CarrierPlan carrierPlan = Csla.DataPortal.Create<CarrierPlan>(id);
            carrierPlan.SetOutboundPatternRoot(DigitPattern.New());
            // Each root gets an empty child collection so later code can add children and count
            // them; the outbound-import rule treats a root with zero children as not yet imported.
            carrierPlan.GetOutboundPatternRoot().Children = new DigitPatternCollection();

            carrierPlan.SetInboundPatternRoot(DigitPattern.New());
            carrierPlan.GetInboundPatternRoot().Children = new DigitPatternCollection();

            carrierPlan.SetInternalPatternRoot(DigitPattern.New());
            carrierPlan.GetInternalPatternRoot().Children = new DigitPatternCollection();

            return carrierPlan;
        }

        #endregion

        /// <summary>
        /// Backing fields for the three ref ids; LoadFields fills them from the row and the pattern
        /// getters compare a cached root's ID against them to decide whether to reload.
        /// </summary>
        private Guid m_inboundPatternRootRefId;
        private Guid m_internalPatternRootRefId;
        private Guid m_outboundPatternRootRefId;

        /// <summary>
        /// Excluded from CSLA n-level undo, so cancelling an edit does not roll back assignment
        /// changes; created lazily by the TrunkGroupAssignmentHelper property.
        /// </summary>
        [NotUndoable]
        private AssignmentHelper<TrunkGroupCollection, TrunkGroup> m_trunkGroupAssignmentHelper;

        /// <summary>
        /// Holds the assigned trunk groups only between OnBeforeSave and OnAfterSave; NonSerialized
        /// keeps it out of any serialized copy of the plan, and it is null at all other times.
        /// </summary>
        [NonSerialized]    
        [NotUndoable]
        private TrunkGroupCollection m_tempAssignedTrunkGroups;

        /// <summary>
        /// Same role as the trunk group helper, for media servers; created lazily by
        /// MediaServerAssignmentHelper.
        /// </summary>
        [NotUndoable]
        private AssignmentHelper<MediaServerCollection, MediaServerBase> m_mediaServerAssignmentHelper;

        /// <summary>
        /// Media server counterpart of m_tempAssignedTrunkGroups, non-null only while a save is in
        /// progress.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private MediaServerCollection m_tempAssignedMediaServers;

        /// <summary>
        /// Cached DNIS collection; null means not fetched yet, and GetInboundDNISCollection fills
        /// it on first use.
        /// </summary>
        [NotUndoable]
        private DNISCollection m_DNISCollection;

        /// <summary>
        /// The root of the Iniound digit pattern tree
        /// </summary>
        [NotUndoable]
        DigitPattern m_InboundPatternRoot;

        /// <summary>
        /// The root of the internal digit pattern tree
        /// </summary>
        [NotUndoable]
        DigitPattern m_InternalPatternRoot;

        /// <summary>
        /// the root of the Outbound digit pattern tree
        /// </summary>
        [NotUndoable]
        DigitPattern m_OutboundPatternRoot;

        /// <summary>
        /// Primary key of the inbound digit pattern tree
        /// </summary>
        [PropertyMetadataAttribute("FKInboundPatternRoot")]
        public Guid InboundPatternRootRefId
        {
            get
            {
                return m_inboundPatternRootRefId;
            }
            set
            {
                // Raises the change only when the id really differs, so setting the same id does
                // not mark the plan dirty; the cached root is not replaced here, the next
                // Get*PatternRoot call reloads it because its ID no longer matches.
                if (m_inboundPatternRootRefId != value)
                {
                    m_inboundPatternRootRefId = value;
                    PropertyHasChanged(CarrierPlan.Properties.InboundPatternRootRefId);
                }
            }
        }

        /// <summary>
        /// primary key of the internal digit pattern tree
        /// </summary>
        [PropertyMetadataAttribute("FKInternalPatternRoot")]
        public Guid InternalPatternRootRefId
        {
            get
            {
                return m_internalPatternRootRefId;
            }
            set
            {
                if (m_internalPatternRootRefId != value)
                {
                    m_internalPatternRootRefId = value;
                    PropertyHasChanged(CarrierPlan.Properties.InternalPatternRootRefId);
                }
            }
        }

        /// <summary>
        /// Primary key of the outbound digit pattern tree
        /// </summary>
        [PropertyMetadataAttribute("FKOutboundPatternRoot")]
        public Guid OutboundPatternRootRefId
        {
            get
            {
                return m_outboundPatternRootRefId;
            }
            set
            {
                if (m_outboundPatternRootRefId != value)
                {
                    m_outboundPatternRootRefId = value;
                    PropertyHasChanged(CarrierPlan.Properties.OutboundPatternRootRefId);
                }
            }
        }

        /// <summary>
        /// Whole seconds; MinDurationToCost has no setter, so this field changes only through
        /// LoadFields or the MinDurationToCostTime setter.
        /// </summary>
        int m_MinDurationToCost;
        ///<summary>
        /// Represents jaltaRen.Configuration.BusinessObjects.Properties.Resources.MinDurationToCost
        ///</summary>
        [PropertyMetadataAttribute("MinDurationToCost")]
        public int MinDurationToCost
        {
            get
            {
                return m_MinDurationToCost;
            }
        }

        ///<summary>
        /// Represents jaltaRen.Configuration.BusinessObjects.Properties.Resources.MinDurationToCostTime
        ///</summary>
        [PropertyMetadataAttribute("")]
        public TimeSpan MinDurationToCostTime
        {
            get
            {
                // Treats the stored integer as seconds, for example 90 becomes 00:01:30.
                return TimeSpan.FromSeconds(Convert.ToDouble(m_MinDurationToCost));
            }
            set
            {
                // Convert.ToInt32 rounds to the nearest integer with ties going to the even
                // number, so 90.4 seconds stores 90 and 2.5 seconds stores 2; a span beyond
                // Int32.MaxValue seconds throws OverflowException.
                int newVal = Convert.ToInt32(value.TotalSeconds);
                // Compared after rounding, so 90.2 seconds against a stored 90 raises no change.
                if (m_MinDurationToCost != newVal)
                {
                    m_MinDurationToCost = newVal;
                    // Only MinDurationToCostTime is reported as changed, not MinDurationToCost,
                    // even though both read the same field.
                    PropertyHasChanged(CarrierPlan.Properties.MinDurationToCostTime);
                }
            }
        }

        ///<summary>
        /// Return the root of the inbound digit pattern tree. The tree is lazy loaded
        ///</summary>
        public DigitPattern GetInboundPatternRoot()
        {
            // An empty ref id clears the cached root, so the getter returns null and the validity
            // checks and rules that need a root fail.
            if (m_inboundPatternRootRefId == Guid.Empty)
            {
                m_InboundPatternRoot = null;
            }
            else if (m_InboundPatternRoot == null || m_InboundPatternRoot.ID != m_inboundPatternRootRefId)
            {
                // Reloads whenever no root is cached or the cached one belongs to another id, for
                // example after InboundPatternRootRefId was assigned directly; this getter can
                // therefore query the database, including when validation rules call it.
                m_InboundPatternRoot = DigitPattern.GetByID(m_inboundPatternRootRefId);
                if (m_InboundPatternRoot != null)
                {
                    // Each reloaded root is hooked so edits inside the tree are reported as a
                    // change of InboundPatternRootRefId on this plan.
                    m_InboundPatternRoot.PropertyChanged += new PropertyChangedEventHandler(m_InboundPatternRoot_PropertyChanged);
                }
            }
            // May be null when the id is empty or when GetByID finds nothing.
            return m_InboundPatternRoot;
        }

        ///<summary>
        /// Set the root of the inbound digit pattern tree
        ///</summary>
        public void SetInboundPatternRoot(DigitPattern value)
        {
            // Equals decides whether the root is replaced; when nothing is cached the value is
            // always taken, including null, which sets the ref id to Guid.Empty.
            if (m_InboundPatternRoot == null || !m_InboundPatternRoot.Equals(value))
            {
                m_InboundPatternRoot = value;
                // Keeps the ref id in step with the object, so the cached root and its id agree
                // and the getter does not reload it.
                this.InboundPatternRootRefId = m_InboundPatternRoot == null ?
                    Guid.Empty : m_InboundPatternRoot.ID;
            }
        }

        ///<summary>
        /// Return the root of the internal digit pattern tree. The tree is lazy loaded
        ///</summary>
        public DigitPattern GetInternalPatternRoot()
        {
            if (m_internalPatternRootRefId == Guid.Empty)
            {
                m_InternalPatternRoot = null;
            }
            else if (m_InternalPatternRoot == null || m_InternalPatternRoot.ID != m_internalPatternRootRefId)
            {
                m_InternalPatternRoot = Entity<DigitPattern>.GetByID(m_internalPatternRootRefId);
                if (m_InternalPatternRoot != null)
                {
                    m_InternalPatternRoot.PropertyChanged += new PropertyChangedEventHandler(m_InternalPatternRoot_PropertyChanged);
                }
            }

            return m_InternalPatternRoot;
        }

        ///<summary>
        /// Set the root of the internal digit pattern tree
        ///</summary>
        public void SetInternalPatternRoot(DigitPattern value)
        {
            if (m_InternalPatternRoot == null || !m_InternalPatternRoot.Equals(value))
            {
                m_InternalPatternRoot = value;
                this.InternalPatternRootRefId = m_InternalPatternRoot == null ?
                    Guid.Empty : m_InternalPatternRoot.ID;
            }
        }

        ///<summary>
        /// Return the root of the outbound digit pattern tree. The tree is lazy loaded
        ///</summary>
        public DigitPattern GetOutboundPatternRoot()
        {
            // Unlike the inbound and internal getters, an empty ref id does not clear the cached
            // root here; the getter returns whatever root is cached, possibly null.
            if (m_outboundPatternRootRefId != Guid.Empty)
            {
                if (m_OutboundPatternRoot == null || m_OutboundPatternRoot.ID != m_outboundPatternRootRefId)
                {
                    m_OutboundPatternRoot = Entity<DigitPattern>.GetByID(m_outboundPatternRootRefId);
                    if (m_OutboundPatternRoot != null)
                    {
                        m_OutboundPatternRoot.PropertyChanged += new PropertyChangedEventHandler(m_OutboundPatternRoot_PropertyChanged);
                    }
                }
            }

            return m_OutboundPatternRoot;
        }

        ///<summary>
        /// Set the root of the outbound digit pattern tree
        ///</summary>
        public void SetOutboundPatternRoot(DigitPattern value)
        {
            // Same replacement and id synchronization as SetInboundPatternRoot, for the outbound
            // tree.
            if (m_OutboundPatternRoot == null || !m_OutboundPatternRoot.Equals(value))
            {
                m_OutboundPatternRoot = value;
                this.OutboundPatternRootRefId = m_OutboundPatternRoot == null ?
                    Guid.Empty : m_OutboundPatternRoot.ID;
            }
        }

        /// <summary>
        /// returns the Tgs already saved for this carrier plan.  The actual exist on the Assigned attribute
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TrunkGroupCollection AssignedTrunkGroups
        {
            get
            {
                // Returns the currently loaded page of assignments only; it is filled by the Load*
                // methods and emptied while a save is in progress.
                return TrunkGroupAssignmentHelper.Assigned;
            }
        }

        /// <summary>
        /// the unassigned trunkgroups for this carrier plan
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TrunkGroupCollection UnassignedTrunkGroups
        {
            get
            {
                return TrunkGroupAssignmentHelper.Unassigned;
            }
        }

        /// <summary>
        /// loads the Tgs already saved for this carrier plan and returns them
        /// the loaded Tgs actually exist on the Assigned attribute
        /// </summary>
        public TrunkGroupCollection LoadAssignedTrunkGroups()
        {
            // Delegates with -1 for both the page index and the page size, leaving their meaning
            // to the helper.
            return LoadAssignedTrunkGroups(-1, -1);
        }

        /// <summary>
        /// loads the Tgs already saved for this carrier plan and returns them
        /// the loaded Tgs actually exist on the Assigned attribute
        /// </summary>
        public TrunkGroupCollection LoadAssignedTrunkGroups(int aPageIndex, int aPageSize)
        {
            // The filter on this plan's ID is re-applied before every load, so the helper fetches
            // only trunk groups whose outbound carrier plan reference is this plan.
            this.AddWherTrunkGroupIsAssignedToOutboundCarrierPlan();

            return TrunkGroupAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);
        }

        /// <summary>
        /// returns the unassigned Tgs for this carrier plan, the loaded Tgs
        /// actually exist on the Unassigned attribute
        /// </summary>
        public TrunkGroupCollection LoadUnassignedTrunkGroups()
        {
            return LoadUnassignedTrunkGroups(-1, -1);
        }

        /// <summary>
        /// returns the unassigned Tgs for this carrier plan, the loaded Tgs
        /// actually exist on the Unassigned attribute
        /// </summary>
        public TrunkGroupCollection LoadUnassignedTrunkGroups(int aPageIndex, int aPageSize)
        {
            // Restricts the unassigned list to trunk groups not assigned to any carrier plan, then
            // loads the requested page into Unassigned.
            TrunkGroupAssignmentHelper.Unassigned.WhereIsNotAssignedToCarrierPlan();
            return TrunkGroupAssignmentHelper.LoadUnassigned(aPageIndex, aPageSize);
        }

        /// <summary>
        /// loads the Mss for this carrier plan and assigns them to the Assigned attribute
        /// </summary>
        public MediaServerCollection LoadMediaServerAssignments()
        {
            // Despite its name it loads the assigned media servers, all pages, through
            // LoadAssignedMediaServers.
            return LoadAssignedMediaServers(-1, -1);
        }

        /// <summary>
        /// loads the assigned Mss for the specified page into the Assigned attribute and returns the loaded Msssa
        /// </summary>
        public MediaServerCollection LoadAssignedMediaServers(int aPageIndex, int aPageSize)
        {
            // Filters on the media server's carrier plan reference equal to this plan's ID before
            // loading, as the trunk group version does.
            AddWhereMediaServerIsAssignedToCarrierPlan();

            return MediaServerAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);
        }

        /// <summary>
        /// loads the unassigned Mss for this carrier plan and assigns it to the Unassigned attribute
        /// </summary>
        public MediaServerCollection LoadUnassignedMediaServers()
        {
            return LoadUnassignedMediaServers(-1, -1);
        }

        /// <summary>
        /// loads the unassigned Mss into the Unassigned attribute and returns the loaded MSs
        /// </summary>
        public MediaServerCollection LoadUnassignedMediaServers(int aPageIndex, int aPageSize)
        {
            // only voice servers are loaded (for example: no UC Aura)
            MediaServerAssignmentHelper.Unassigned.WhereIsVoiceOnly().WhereIsNotAssignedToCarrierPlan();
            // Loads the requested page of unassigned servers after the two filters above are
            // applied to the Unassigned collection.
            return MediaServerAssignmentHelper.LoadUnassigned(aPageIndex, aPageSize);
        }

        /// <summary>
        /// returns the already assigned Mss for this carrier plan
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public MediaServerCollection AssignedMediaServers
        {
            get
            {
                return MediaServerAssignmentHelper.Assigned;
            }
        }

        /// <summary>
        /// returns the unassigned Mss for this carrier plan
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public MediaServerCollection UnassignedMediaServers
        {
            get
            {
                return MediaServerAssignmentHelper.Unassigned;
            }
        }

        /// <summary>
        /// assigns the specified Tgs to this carrier plan
        /// </summary>
        public void AssignTrunkGroups(TrunkGroup[] trunkGroups)
        {
            // Passes the array to the helper, which records the change; nothing is written to the
            // database until the plan is saved.
            TrunkGroupAssignmentHelper.Assign(trunkGroups);
        }

        /// <summary>
        /// assigns the specified Tg to this carrier plan
        /// </summary>
        public void AssignTrunkGroups(TrunkGroup trunkGroup)
        {
            // Wraps the single trunk group in a one-element array.
            AssignTrunkGroups(new TrunkGroup[] { trunkGroup });
        }

        /// <summary>
        /// unassigns the specified Tgs from this carrier plan
        /// </summary>
        public void UnassignTrunkGroups(TrunkGroup[] trunkGroups)
        {
            TrunkGroupAssignmentHelper.Unassign(trunkGroups);
        }

        /// <summary>
        /// unassigns the specified Tg from this carrier plan
        /// </summary>
        public void UnassignTrunkGroups(TrunkGroup trunkGroup)
        {
            UnassignTrunkGroups(new TrunkGroup[] { trunkGroup });
        }

        /// <summary>
        /// assigns the specified Mss to this carrier plan
        /// </summary>
        public void AssignMediaServers(MediaServerBase[] mediaServers)
        {
            MediaServerAssignmentHelper.Assign(mediaServers);
        }

        /// <summary>
        /// assigns the specified Ms to this carrier plan
        /// </summary>
        public void AssignMediaServers(MediaServerBase mediaServer)
        {
            AssignMediaServers(new MediaServerBase[] { mediaServer });
        }

        /// <summary>
        /// Marks the specified media servers as removed without doing database sync
        /// </summary>
        public void UnassignMediaServersWithoutSync(MediaServerCollection mediaServers)
        {
            // Marks each server in turn; the Assigned and Unassigned collections are not touched.
            foreach (MediaServerBase m in mediaServers)
                UnassignMediaServersWithoutSync(m);
        }

        /// <summary>
        /// Marks the specified media server as removed without doing database sync
        /// </summary>
        public void UnassignMediaServersWithoutSync(MediaServerBase mediaServer)
        {
            // Adds the server straight to the paging state's removal list, bypassing Unassign; on
            // the next save the pre-op hook clears that server's carrier plan reference in the
            // database.
            MediaServerAssignmentHelper.PagingStateHelper.MembersRemoved.Add(mediaServer); 
        }

        /// <summary>
        /// unassigns the specified Mss to this carrier plan
        /// </summary>
        public void UnassignMediaServers(MediaServerBase[] mediaServers)
        {
            // Delegates to the helper; the database is changed only when the plan is saved.
            MediaServerAssignmentHelper.Unassign(mediaServers);
        }

        /// <summary>
        /// unassigns the specified Mss to this carrier plan
        /// </summary>
        public void UnassignMediaServers(MediaServerBase mediaServer)
        {
            UnassignMediaServers(new MediaServerBase[] { mediaServer });
        }

        /// <summary>
        /// Returns the total number of assigned trunk groups for this carrier plan
        /// </summary>
        public int TotalNumberOfAssignedTrunkGroups()
        {
            // The total comes from the paging state rather than from Assigned.Count, which holds
            // only the loaded page.
            return TrunkGroupAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(TrunkGroupAssignmentHelper.Assigned);
        }

        /// <summary>
        /// Returns the total number of unassigned trunk groups for this carrier plan
        /// </summary>
        public int TotalNumberOfUnassignedTrunkGroups()
        {
            // Counts non-members through the paging state, the same count OnBeforeSave stores on
            // Unassigned.
            return TrunkGroupAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(TrunkGroupAssignmentHelper.Unassigned);
        }

        /// <summary>
        /// Returns the total number of assigned media servers for this carrier plan
        /// </summary>
        public int TotalNumberOfAssignedMediaServers()
        {
            return MediaServerAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(MediaServerAssignmentHelper.Assigned);
        }

        /// <summary>
        /// Returns the total number of unassigned media servers for this carrier plan
        /// </summary>
        public int TotalNumberOfUnassignedMediaServers()
        {
            return MediaServerAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(MediaServerAssignmentHelper.Unassigned);
        }
        
        /// <summary>
        /// Synchronizes the assigned trunk group collection with the assigned trunk group collection of the specified target
        /// </summary>
        public int SynchronizeAssignedTrunkGroup(TrunkGroupCollection target, bool insertNewAssignments)
        {
            // Delegates to the paging state and returns its integer result unchanged;
            // insertNewAssignments is passed through as given.
            return TrunkGroupAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
        }

        /// <summary>
        /// Synchronizes the unassigned trunk group collection with the unassigned trunk group collection of the specified target
        /// </summary>
        public int SynchronizeUnassignedTrunkGroup(TrunkGroupCollection target, bool insertNewAssignments)
        {
            return TrunkGroupAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);
        }

        /// <summary>
        /// Synchronizes the assigned media server collection with the assigned media server collection of the specified target
        /// </summary>
        public int SynchronizeAssignedMediaServer(MediaServerCollection target, bool insertNewAssignments)
        {
            return MediaServerAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
        }

        /// <summary>
        /// Synchronizes the unassigned media server collection with the unassigned media server collection of the specified target
        /// </summary>
        public int SynchronizeUnassignedMediaServer(MediaServerCollection target, bool insertNewAssignments)
        {
            return MediaServerAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);
        }

        public void SetInboundDNISCollection(DNISCollection dnisCol)
        {
            // Replaces the cached collection; GetInboundDNISCollection then returns it instead of
            // fetching.
            m_DNISCollection = dnisCol;
        }

        public DNISCollection GetInboundDNISCollection()
        {
            // Fetches only once per instance; a collection set through SetInboundDNISCollection or
            // fetched earlier is returned as is.
            if (m_DNISCollection == null)
            {
                // Fetches the DNIS entries for this plan's ID, so ID must already be set;
                // LoadFields calls this while loading a row.
                m_DNISCollection = new DNISCollection().GetAllDNISWithCarrierPlanOrNull(this.ID, 1, 50);
                // Any list change other than a reset marks the plan changed through
                // childListChanged.
                m_DNISCollection.ListChanged += new global::System.ComponentModel.ListChangedEventHandler(childListChanged);
            }

            return m_DNISCollection;
        }


        /// <summary>
        /// True if this CarrierPlan has persisted properties in a valid state
        /// </summary>
        [Browsable(false)]
        public override bool IsValid
        {
            get
            {
                // Reads the cached root fields directly without loading them, so a plan whose
                // roots were never fetched through the getters reports invalid. The helper
                // properties create their helpers on demand, so evaluating IsValid creates both
                // helpers and their null checks pass; only the Assigned collections are checked,
                // not the DNIS collection, which rule 6 covers.
                return base.IsValid
                    && m_InboundPatternRoot != null && m_InboundPatternRoot.IsValid
                    && m_InternalPatternRoot != null && m_InternalPatternRoot.IsValid
                    && m_OutboundPatternRoot != null && m_OutboundPatternRoot.IsValid
                    && TrunkGroupAssignmentHelper != null && TrunkGroupAssignmentHelper.Assigned.IsValid
                    && MediaServerAssignmentHelper != null && MediaServerAssignmentHelper.Assigned.IsValid;
            }
        }

        /// <summary>
        /// True if this CarrierPlan has persisted properties that 
        /// do not match the contents of the database.
        /// </summary>
        [Browsable(false)]
        public override bool IsDirty
        {
            get
            {
                // Works as a plain OR: the plan is dirty if its own fields, the DNIS collection,
                // any loaded root or either Assigned collection is dirty. Children not yet loaded
                // count as clean.
                return base.IsDirty ? true :
                    m_DNISCollection != null && m_DNISCollection.IsDirty ? true :
                    m_InboundPatternRoot != null && m_InboundPatternRoot.IsDirty ? true :
                    m_InternalPatternRoot != null && m_InternalPatternRoot.IsDirty ? true :
                    m_OutboundPatternRoot != null && m_OutboundPatternRoot.IsDirty ? true :
                    TrunkGroupAssignmentHelper != null && TrunkGroupAssignmentHelper.Assigned.IsDirty ? true :
                      MediaServerAssignmentHelper != null && MediaServerAssignmentHelper.Assigned.IsDirty;
            }
        }

        /// <summary>
        /// Validate this object and all child members
        /// </summary>
        public override void Validate()
        {
            // Loaded roots are validated before the plan's own rules run; roots never fetched are
            // skipped.
            if (m_InboundPatternRoot != null)
            {
                m_InboundPatternRoot.Validate();
            }
            if (m_InternalPatternRoot != null)
            {
                m_InternalPatternRoot.Validate();
            }
            if (m_OutboundPatternRoot != null)
            {
                m_OutboundPatternRoot.Validate();
            }
            // Runs the plan's rules last; several of them call the pattern getters and so may load
            // roots that were skipped above.
            base.Validate();
        }

        public override IEntity Copy()
        {
            // New creates a plan with a new ID and three empty roots, which are replaced below
            // with copies of this plan's trees.
            CarrierPlan cp = CarrierPlan.New();
            // The copy's name is this plan's name, " - " and the localized "copy" text, so a
            // copy's name differs from the source.
            cp.Name = this.Name + " - " + global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.Copy;
            // Copies the duration through the TimeSpan property, which stores the same whole
            // seconds.
            cp.MinDurationToCostTime = this.MinDurationToCostTime;


            // Each tree gets a new root whose ID becomes the copy's ref id through the setter,
            // then the source tree is copied into it; trunk group, media server and DNIS
            // assignments are not copied.
            DigitPattern newInboundDP = DigitPattern.New();
            cp.SetInboundPatternRoot(newInboundDP);
            // Loads the source root if needed; copyPattern reads it without a null check, so each
            // of the three source roots must exist.
            copyPattern(this.GetInboundPatternRoot(), newInboundDP);

            DigitPattern newInternalDP = DigitPattern.New();
            cp.SetInternalPatternRoot(newInternalDP);
            copyPattern(this.GetInternalPatternRoot(), newInternalDP);

            DigitPattern newOutboundDP = DigitPattern.New();
            cp.SetOutboundPatternRoot(newOutboundDP);
            copyPattern(this.GetOutboundPatternRoot(), newOutboundDP);

            return cp;
        }

        

        /// <summary>
        /// called before we actually save ourselves, we need to handle our media server assignments
        /// </summary>
        public override void OnBeforeSave()
        {
            // Runs the base pre-save work before the assignment lists are changed.
            base.OnBeforeSave();

            //ok, taking care of the assigned/unassigned trunk groups - we're going to update the unassigned number
            //of records, and then mockery the assigned counterparts - save them in a temp list, erase them
            //from the actul Assigned list, then on the callback, restore and reassign them
            MediaServerAssignmentHelper.Unassigned.TotalNumberOfRecords = MediaServerAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(MediaServerAssignmentHelper.Unassigned);
            // Stores the current non-member totals on both Unassigned collections before the save,
            // so those totals stay known after the Assigned lists are emptied below.
            TrunkGroupAssignmentHelper.Unassigned.TotalNumberOfRecords = TrunkGroupAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(TrunkGroupAssignmentHelper.Unassigned);

            // List change events are turned off so erasing and later refilling Assigned does not
            // raise change notifications; OnAfterSave turns them back on.
            this.MediaServerAssignmentHelper.Assigned.RaiseListChangedEvents = false;
            // The items are copied into a new temporary list, not referenced, because EraseAll
            // below empties the Assigned list itself.
            this.m_tempAssignedMediaServers = new MediaServerCollection();
            foreach (MediaServerBase item in this.MediaServerAssignmentHelper.Assigned)
            {
                this.m_tempAssignedMediaServers.Add(item);
            }
            // Assigned is emptied before the save, while the additions and removals waiting in the
            // paging state stay in place for the pre-op and post-op hooks to write.
            this.MediaServerAssignmentHelper.Assigned.EraseAll();

            this.TrunkGroupAssignmentHelper.Assigned.RaiseListChangedEvents = false;
            this.m_tempAssignedTrunkGroups = new TrunkGroupCollection();
            foreach (TrunkGroup tg in this.TrunkGroupAssignmentHelper.Assigned)
            {
                this.m_tempAssignedTrunkGroups.Add(tg);
            }
            this.TrunkGroupAssignmentHelper.Assigned.EraseAll();
        }

        /// <summary>
        /// Called after we have saved the carrier plan, reassign our saved media server assignments
        /// back into our assigned media server collection
        /// </summary>
        public override void OnAfterSave(CarrierPlan updatedItem)
        {
            // updatedItem is the saved plan; only its assigned record totals are read below, and
            // the items restored come from this instance's temporary lists.
            base.OnAfterSave(updatedItem);

            // Clears the recorded additions and removals now that they have been written, so the
            // next save does not repeat them.
            this.MediaServerAssignmentHelper.PagingStateHelper.ResetState();
            this.TrunkGroupAssignmentHelper.PagingStateHelper.ResetState();

            // The restored items are marked old before they go back into Assigned, as they have
            // just been saved.
            this.m_tempAssignedMediaServers.MarkOld();
            foreach (MediaServerBase m in this.m_tempAssignedMediaServers)
            {
                this.MediaServerAssignmentHelper.Assigned.Add(m);
            }
            // The total comes from the saved copy, since this instance's count was erased before
            // the save.
            this.MediaServerAssignmentHelper.Assigned.TotalNumberOfRecords = updatedItem.AssignedMediaServers.TotalNumberOfRecords;
            // Empties and drops the temporary list, returning the field to null as it is outside a
            // save.
            this.m_tempAssignedMediaServers.EraseAll();
            this.m_tempAssignedMediaServers = null;
            // Turns list change events back on, reversing OnBeforeSave.
            this.MediaServerAssignmentHelper.Assigned.RaiseListChangedEvents = true;

            this.m_tempAssignedTrunkGroups.MarkOld();
            foreach (TrunkGroup t in this.m_tempAssignedTrunkGroups)
            {
                this.TrunkGroupAssignmentHelper.Assigned.Add(t);
            }
            this.TrunkGroupAssignmentHelper.Assigned.TotalNumberOfRecords = updatedItem.AssignedTrunkGroups.TotalNumberOfRecords;
            this.m_tempAssignedTrunkGroups.EraseAll();
            this.m_tempAssignedTrunkGroups = null;
            this.TrunkGroupAssignmentHelper.Assigned.RaiseListChangedEvents = true;

            // Re-applies the filters on this plan's ID so later loads of Assigned query only this
            // plan's servers and trunk groups.
            AddWhereMediaServerIsAssignedToCarrierPlan();
            AddWherTrunkGroupIsAssignedToOutboundCarrierPlan();
        }

        protected override void OnDeserialized(StreamingContext context)
        {
            // The plan's base state is restored first, then the children that may have been
            // serialized with it are reconnected.
            base.OnDeserialized(context);

            // A deserialized plan has new child instances, so each loaded child is hooked again
            // with the same handler used when it was first fetched; children that were never
            // loaded stay null and are hooked later by their getters.
            if (this.m_DNISCollection != null)
            {
                this.m_DNISCollection.ListChanged += new global::System.ComponentModel.ListChangedEventHandler(childListChanged);
            }

            if (m_OutboundPatternRoot != null)
            {
                m_OutboundPatternRoot.PropertyChanged += new PropertyChangedEventHandler(m_OutboundPatternRoot_PropertyChanged);
            }

            if (m_InboundPatternRoot != null)
            {
                m_InboundPatternRoot.PropertyChanged += new PropertyChangedEventHandler(m_InboundPatternRoot_PropertyChanged);
            }

            if (m_InternalPatternRoot != null)
            {
                m_InternalPatternRoot.PropertyChanged += new PropertyChangedEventHandler(m_InternalPatternRoot_PropertyChanged);
            }

        }

        /// <summary>
        /// Inserts a new object of this class using the proper business rules
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            // Only adds CSLA's TransactionScope attribute; the child saves, assignment updates and
            // the plan row written during the insert commit or roll back together.
            base.DataPortal_Insert();
        }

        /// <summary>
        /// Updates an existing object of this class using the proper business rules
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            base.DataPortal_Update();
        }

        /// <summary>
        /// Deletes an existing object of this class using the proper business rules
        /// </summary>
        /// <param name="criteria">The query criteria, predominantly just the ID</param>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Delete(object criteria)
        {
            base.DataPortal_Delete(criteria);
        }

        /// <summary>
        /// Adds business rules to this CarrierPlan based on its properties and their requirements
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Rule 1 fails when Name is empty, using the StringRequired rule from the shared
            // CommonRules.
            var nameRuleArgs = new RuleArgs(CarrierPlan.Properties.Name, RuleSeverity.Error)
            {
                Description = global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorEmptyName
            };
            // The last argument is the CSLA rule priority; rules here use priorities 1 to 7 in
            // ascending order.
            ValidationRules.AddRule(CommonRules.StringRequired, nameRuleArgs, 1);

            var outboundPatternImported = new RuleArgs(CarrierPlan.Properties.OutboundPatternRootRefId, RuleSeverity.Information)
            {
                Description = global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.InfoDigitPatternImport
            };
            // Information-level rule on the outbound ref id that passes only when the outbound
            // root exists and has at least one child, so a plan with an empty outbound tree shows
            // the import hint.
            ValidationRules.AddRule<CarrierPlan, RuleArgs>((target, e) =>
                {
                    // For a plan not yet saved the shared RuleArgs gets the before-save wording
                    // instead.
                    if (target.IsNew)
                        e.Description = global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.InfoDigitPatternImportBeforeSave;
                    var dp = target.GetOutboundPatternRoot();
                    // Loads the outbound root if needed; a root with a null or empty child list
                    // fails the rule.
                    return dp != null && dp.Children != null && dp.Children.Count > 0;
                }, outboundPatternImported, 1);

            // Checks MinDurationToCost against the NumberOnly pattern from CommonRules at priority
            // 2.
            CommonRules.RegExRuleArgs regExRuleArgs = new CommonRules.RegExRuleArgs("MinDurationToCost", CommonRules.RegExPatterns.NumberOnly);
            ValidationRules.AddRule(CommonRules.RegExMatch, regExRuleArgs, 2);

            var outboundRuleArgs = new RuleArgs(CarrierPlan.Properties.OutboundPatternRootRefId, RuleSeverity.Error)
            {
                Description = global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInvalidOutbound
            };
            // Outbound root must exist and name both a rate and a call type; Guid.Empty in either
            // field breaks the rule.
            ValidationRules.AddRule<CarrierPlan, RuleArgs>((target, e) =>
                {
                    var dp = target.GetOutboundPatternRoot();
                    // For example, a new plan from New has a root whose rate and call type are
                    // still empty, so this rule fails until both are set.
                    return dp != null && dp.RateRefId != Guid.Empty && dp.CallTypeRefId != Guid.Empty;
                }, outboundRuleArgs, 3);

            var inboundRuleArgs = new RuleArgs(CarrierPlan.Properties.InboundPatternRootRefId, RuleSeverity.Error)
            {
                Description = global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInvalidInbound
            };
            ValidationRules.AddRule<CarrierPlan, RuleArgs>((target, e) =>
                {
                    var dp = target.GetInboundPatternRoot();
                    return dp != null && dp.RateRefId != Guid.Empty && dp.CallTypeRefId != Guid.Empty;
                }, inboundRuleArgs, 4);

            var internalRuleArgs = new RuleArgs(CarrierPlan.Properties.InternalPatternRootRefId, RuleSeverity.Error)
            {
                Description = global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInvalidInternal
            };
            ValidationRules.AddRule<CarrierPlan, RuleArgs>((target, e) =>
                {
                    var dp = target.GetInternalPatternRoot();
                    return dp != null && dp.RateRefId != Guid.Empty && dp.CallTypeRefId != Guid.Empty;
                }, internalRuleArgs, 5);

            // Target name is not a registered property, so the rule is keyed by this name only;
            // RuleIdentifier gives it a fixed identifier.
            var noAssociations = new RuleArgs("GetMediaServerAssignments", RuleSeverity.Warning)
            {
                Description = global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.WarningNoCarrierPlanAssociation,
                RuleIdentifier = "Warning: this carrier plan is not associated with a media server or a trunk group"
            };

            // Error rule on the DNIS entries of this plan, keyed by the name "InternalDNIS".
            RuleArgs inValidDNIS = new RuleArgs("InternalDNIS", RuleSeverity.Error)
            {
                Description = global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_InboundDNIS
            };
            // Passes when every DNIS in the cached collection is valid; otherwise the description
            // becomes the first invalid entry's first broken rule text.
            ValidationRules.AddRule<CarrierPlan, RuleArgs>((target, e) =>
            {
                // Fetches the DNIS collection if it is not cached yet, so this rule can hit the
                // database.
                DNIS d = target.GetInboundDNISCollection().OfType<DNIS>().ToList().
                    FirstOrDefault(dnis => !dnis.IsValid);
                // First throws if an invalid DNIS has no broken rules, so an invalid entry is
                // expected to carry at least one.
                if (d != null)
                    e.Description = d.BrokenRulesCollection.First().Description;
                return d == null;
            }, inValidDNIS, 6);

            // Warning rule requiring at least one assignment, applied only under certain licences.
            ValidationRules.AddRule<CarrierPlan, RuleArgs>((target, e) =>
            {
                var licenseInfo = LicenseTracker.Get().GetLicenseInformation();

                // && binds tighter than ||, so the rule is skipped when neither business reporter
                // nor call accounting is licensed, or when SIPCC is licensed; with business
                // reporter licensed and SIPCC not, it applies.
                if (!licenseInfo.IsLicensedForBusinessReporter && !licenseInfo.IsLicensedForCallAccounting ||
                    licenseInfo.IsLicensedForSIPCC)
                    return true;

                var assignedMSs = target.AssignedMediaServers;
                var assignedTGs = target.AssignedTrunkGroups;

                // Counts only items in the loaded Assigned pages, for example zero servers and two
                // trunk groups passes; both empty raises the warning.
                return (assignedMSs != null && assignedMSs.Count > 0) || (assignedTGs != null && assignedTGs.Count > 0);
            }, noAssociations, 7);
        }

        /// <summary>
        /// Marks every loaded child and both helpers as persisted, then the plan itself; children
        /// never loaded are skipped.
        /// </summary>
        internal override void MarkOld()
        {
            if (m_InboundPatternRoot != null)
            {
                m_InboundPatternRoot.MarkOld();
            }
            if (m_InternalPatternRoot != null)
            {
                m_InternalPatternRoot.MarkOld();
            }
            if (m_OutboundPatternRoot != null)
            {
                m_OutboundPatternRoot.MarkOld();
            }

            if (this.m_DNISCollection != null)
            {
                this.m_DNISCollection.MarkOld();
            }

            // The helper properties create their helpers on demand, so these null checks always
            // pass.
            if (this.MediaServerAssignmentHelper != null)
            {
                MediaServerAssignmentHelper.MarkOld();
            }
            if (this.TrunkGroupAssignmentHelper != null)
            {
                TrunkGroupAssignmentHelper.MarkOld();
            }

            // The plan is marked old only after all its children.
            base.MarkOld();
        }

        /// <summary>
        /// Creates the helper on first access and forwards its property changes through
        /// m_mediaServerAssignmentHelper_PropertyChanged; it is never null once read.
        /// </summary>
        protected AssignmentHelper<MediaServerCollection, MediaServerBase> MediaServerAssignmentHelper
        {
            get
            {
                // Only the first access creates and hooks the helper, so the handler is attached
                // once per instance.
                if (this.m_mediaServerAssignmentHelper == null) 
                {
                    this.m_mediaServerAssignmentHelper = new AssignmentHelper<MediaServerCollection, MediaServerBase>();
                    this.m_mediaServerAssignmentHelper.PropertyChanged += new PropertyChangedEventHandler(m_mediaServerAssignmentHelper_PropertyChanged);
                }

                return this.m_mediaServerAssignmentHelper;
            }
        }

        /// <summary>
        /// Same lazy creation and event forwarding as the media server helper, for trunk groups.
        /// </summary>
        protected AssignmentHelper<TrunkGroupCollection, TrunkGroup> TrunkGroupAssignmentHelper
        {
            get
            {
                if (this.m_trunkGroupAssignmentHelper == null)
                {
                    this.m_trunkGroupAssignmentHelper = new AssignmentHelper<TrunkGroupCollection, TrunkGroup>();
                    this.m_trunkGroupAssignmentHelper.PropertyChanged += new PropertyChangedEventHandler(m_trunkGroupAssignmentHelper_PropertyChanged);
                }

                return this.m_trunkGroupAssignmentHelper;
            }
        }

        /// <summary>
        /// Renames the helper's change to the plan's public property name so bound views refresh
        /// AssignedTrunkGroups or UnassignedTrunkGroups.
        /// </summary>
        protected virtual void m_trunkGroupAssignmentHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = string.Empty;
            // Any other helper property leaves propertyName at string.Empty, and that value is
            // still forwarded.
            if (e.PropertyName == "Assigned") propertyName = "AssignedTrunkGroups";
            else if (e.PropertyName == "Unassigned") propertyName = "UnassignedTrunkGroups";

            // CSLA's PropertyHasChanged marks the plan dirty, runs the rules for that name and
            // raises PropertyChanged.
            PropertyHasChanged(propertyName);

        }

        /// <summary>
        /// Media server counterpart of the trunk group handler above.
        /// </summary>
        protected virtual void m_mediaServerAssignmentHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = string.Empty;
            if (e.PropertyName == "Assigned") propertyName = "AssignedMediaServers";
            else if (e.PropertyName == "Unassigned") propertyName = "UnassignedMediaServers";

            PropertyHasChanged(propertyName);

        }


        /// <summary>
        /// Reports any named change inside the internal tree as a change of
        /// InternalPatternRootRefId, so the plan becomes dirty and rule 5 re-runs.
        /// </summary>
        private void m_InternalPatternRoot_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or empty name means all properties changed in .NET change notification, and
            // those events are ignored here.
            if (string.IsNullOrEmpty(e.PropertyName)) return;
            // The ref id itself is unchanged; only the notification is raised.
            PropertyHasChanged(CarrierPlan.Properties.InternalPatternRootRefId);
        }

        /// <summary>
        /// Same forwarding for the inbound tree, re-running rule 4.
        /// </summary>
        private void m_InboundPatternRoot_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName)) return;
            PropertyHasChanged(CarrierPlan.Properties.InboundPatternRootRefId);
        }

        /// <summary>
        /// Same forwarding for the outbound tree, re-running the outbound rules.
        /// </summary>
        private void m_OutboundPatternRoot_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName)) return;
            PropertyHasChanged(CarrierPlan.Properties.OutboundPatternRootRefId);
        }

        /// <summary>
        /// Returns the carrier plan table name followed by the plan's current Name, for the base
        /// class's constraint handling.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { CarrierPlan.TableName, Name };
        }

        /// <summary>
        /// Loads properties for this object from the passed in DataReader.
        /// </summary>
        /// <param name="aQueryResult">The QueryResult which holds the current row of data.</param>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Fills the backing fields directly, so no change notification is raised and the plan
            // is not marked dirty while loading.
            m_inboundPatternRootRefId = aQueryResult.GetField<Guid>(CarrierPlan.Properties.InboundPatternRootRefId);
            m_outboundPatternRootRefId = aQueryResult.GetField<Guid>(CarrierPlan.Properties.OutboundPatternRootRefId);
            m_internalPatternRootRefId = aQueryResult.GetField<Guid>(CarrierPlan.Properties.InternalPatternRootRefId);
            m_MinDurationToCost = aQueryResult.GetField<int>(CarrierPlan.Properties.MinDurationToCost); 

            // Fetches the DNIS entries for this plan's ID; the getter already stores the
            // collection in the field, so the assignment here writes back the same reference.
            m_DNISCollection = GetInboundDNISCollection();
        }

        /// <summary>
        /// Saves the child objects and the media server assignments before this object is inserted or updated
        /// </summary>
        /// <param name="aCommand">An IDbCommand containing the context for the insert or update</param>
        /// <param name="aConnection">The connection to the database</param>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            // Dirty roots are saved first, because the plan row stores their ids through the FK
            // pattern-root columns.
            if (m_InboundPatternRoot != null && m_InboundPatternRoot.IsDirty)
            {
                DataPortal.Update(m_InboundPatternRoot);
            }
            if (m_InternalPatternRoot != null && m_InternalPatternRoot.IsDirty)
            {
                DataPortal.Update(m_InternalPatternRoot);
            }
            if (m_OutboundPatternRoot != null && m_OutboundPatternRoot.IsDirty)
            {
                DataPortal.Update(m_OutboundPatternRoot);
            }

            // The DNIS collection is saved only when it has been fetched and changed.
            if (this.m_DNISCollection != null && this.m_DNISCollection.IsDirty)
            {
                DataPortal.Update(this.m_DNISCollection);
            }

            // Collects the names of media servers that already have any carrier plan, so a single
            // error can list all of them.
            bool showException = false;
            StringBuilder sb = new StringBuilder();

            // One command is reused for every check; its parameters are cleared on each pass so
            // only the current server's id is bound.
            using (var cmd = aConnection.CreateCommand())
            {
                // Checks every media server newly assigned to this plan before any assignment is
                // written.
                foreach (MediaServerBase mediaServer in MediaServerAssignmentHelper.PagingStateHelper.MembersDirtied)
                {
                    cmd.Parameters.Clear();
                    // Counts rows for this server whose carrier plan reference is not null; the
                    // query does not exclude this plan's own id, so any existing assignment
                    // counts.
                    cmd.CommandText = string.Format("select count(*) from {0} where {1} = @MediaServer AND {2} IS NOT NULL",
                        MediaServerBase.TableName,
                        MediaServerBase.Properties.ID.FieldName,
                        VoiceMediaServerBase.Properties.CarrierPlanRefID.FieldName);
                    mDbWrapper.AddParamWithValue(cmd, "@MediaServer", mediaServer.ID);
                    // ExecuteScalar's result is cast straight to int, so the provider must return
                    // count(*) as an Int32.
                    if ((int)cmd.ExecuteScalar() > 0)
                    {
                        // Builds a comma-separated list, for example servers A and B give "A, B".
                        if (sb.ToString() == string.Empty)
                            sb.Append(mediaServer.Name);
                        else
                            sb.Append(", " + mediaServer.Name);
                        showException = true;
                    }
                }
            }

            // The check runs before any media server row is updated, so a rejected save writes no
            // media server assignments.
            if (showException)
            {
                var csoe = new CarrierPlanUniqueMediaServerAssignmentException(
                    global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorCarrierPlanUniqueMediaServerAssignmentException, this);
                
                // The friendly message joins the "unable to save" text for this plan's name, a
                // line break, then the exception text, its friendly text and the server names.
                csoe.SetFriendlyErrorMessage(string.Format("{0}{1}{2}", string.Format(global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorCarrierPlanUnableToSave, Name), Environment.NewLine, string.Format("{0}  {1} {2}", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorCarrierPlanUniqueMediaServerAssignmentException, global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorCarrierPlanUniqueMediaServerAssignmentExceptionFriendlyMessage, sb.ToString())));

                // Throwing aborts the save, and under the TransactionScope on the data portal
                // methods the earlier child writes are not committed.
                throw csoe;
            }

            // Removals are written before additions, so a server in both lists ends up assigned to
            // this plan.
            foreach (MediaServerBase member in MediaServerAssignmentHelper.PagingStateHelper.MembersRemoved)
            {
                ExecuteMediaServerNonQuery(
                    aConnection,
                    "update {0} set {1} = null where {2} = @MediaServer",
                    new KeyValuePair<string, object>("@MediaServer", member.ID));
            }

            // Points each newly assigned server at this plan's ID.
            foreach (MediaServerBase member in MediaServerAssignmentHelper.PagingStateHelper.MembersDirtied)
            {
                ExecuteMediaServerNonQuery(
                    aConnection,
                    "update {0} set {1} = @CarrierPlan where {2} = @MediaServer",
                    new KeyValuePair<string, object>("@CarrierPlan", ID),
                    new KeyValuePair<string, object>("@MediaServer", member.ID));
            }
        }

        /// <summary>
        /// Saves the trunk group assignments after this object is inserted or updated, then reloads the assignments
        /// </summary>
        /// <param name="aConnection">The connection to the database</param>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            // Same uniqueness check and update sequence as the media server pre-op, for trunk
            // groups and their outbound carrier plan reference.
            bool showException = false;
            StringBuilder sb = new StringBuilder();

            using (var cmd = aConnection.CreateCommand())
            {
                // Checks each trunk group newly assigned to this plan before writing any trunk
                // group change.
                foreach (TrunkGroup trunk in TrunkGroupAssignmentHelper.PagingStateHelper.MembersDirtied)
                {
                    cmd.Parameters.Clear();
                    // Counts the trunk group only if its outbound carrier plan column is set,
                    // whatever plan it points to.
                    cmd.CommandText = string.Format("select count(*) from {0} where {1} = @TrunkGroup AND {2} IS NOT NULL",
                        TrunkGroup.TableName,
                        TrunkGroup.Properties.ID.FieldName,
                        TrunkGroup.Properties.OutBoundCarrierPlanRefId.FieldName);
                    mDbWrapper.AddParamWithValue(cmd, "@TrunkGroup", trunk.ID);
                    var count = cmd.ExecuteScalar();
                    // The boxed scalar must be an Int32 for this cast to succeed.
                    if ((int)count > 0)
                    {
                        if (sb.ToString() == string.Empty)
                            sb.Append(trunk.Name);
                        else
                            sb.Append(", " + trunk.Name);
                        showException = true;
                    }
                }
            }

            if (showException)
            {
                var csoe = new CarrierPlanUniqueTrunkGroupAssignmentException(
                    global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorCarrierPlanUniqueTrunkGroupAssignmentException, this);
                csoe.SetFriendlyErrorMessage(string.Format("{0}{1}{2}", string.Format(global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorCarrierPlanUnableToSave, Name), Environment.NewLine, string.Format("{0}  {1} {2}", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorCarrierPlanUniqueTrunkGroupAssignmentException, global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorCarrierPlanUniqueTrunkGroupAssignmentExceptionFriendlyMessage, sb.ToString())));

                throw csoe;
            }

            // Clears the outbound carrier plan of each removed trunk group before new assignments
            // are written.
            foreach (TrunkGroup trunk in TrunkGroupAssignmentHelper.PagingStateHelper.MembersRemoved)
            {
                ExpectTrunkGroupNonQuery(
                    aConnection,
                    "update {0} set {1} = null where {2} = @TrunkGroup",
                    new KeyValuePair<string, object>("@TrunkGroup", trunk.ID));
            }

            // Sets the outbound carrier plan of each added trunk group to this plan's ID.
            foreach (TrunkGroup trunk in TrunkGroupAssignmentHelper.PagingStateHelper.MembersDirtied)
            {
                ExpectTrunkGroupNonQuery(
                    aConnection,
                    "update {0} set {1} = @CarrierPlan where {2} = @TrunkGroup",
                    new KeyValuePair<string, object>("@CarrierPlan", ID),
                    new KeyValuePair<string, object>("@TrunkGroup", trunk.ID));
            }

            // Clears the recorded changes of both helpers now that both kinds of assignment have
            // been written.
            this.TrunkGroupAssignmentHelper.PagingStateHelper.ResetState();
            this.MediaServerAssignmentHelper.PagingStateHelper.ResetState();

            // Restricts Assigned to this plan, then reloads the first page with the current page
            // size so the loaded page matches the database.
            this.TrunkGroupAssignmentHelper.Assigned.Where<Guid>(TrunkGroup.Properties.OutBoundCarrierPlanRefId, ID);
            // LoadAssignedTrunkGroups applies the same ID filter again before loading.
            LoadAssignedTrunkGroups(1, TrunkGroupAssignmentHelper.PagingStateHelper.PageSize);

            this.MediaServerAssignmentHelper.Assigned.Where<Guid>(VoiceMediaServerBase.Properties.CarrierPlanRefID, ID);
            LoadAssignedMediaServers(1, MediaServerAssignmentHelper.PagingStateHelper.PageSize);
        }

        ///<summary>
        /// Fetch additional properties for the insert update generated paramaters
        ///</summary>
        ///<param name="aParams"></param>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Adds the three pattern-root ids and the duration to the insert/update parameters
            // under their registered column names.
            AddParamTo(aParams, CarrierPlan.Properties.InboundPatternRootRefId, this.InboundPatternRootRefId);
            AddParamTo(aParams, CarrierPlan.Properties.OutboundPatternRootRefId, this.OutboundPatternRootRefId);
            AddParamTo(aParams, CarrierPlan.Properties.InternalPatternRootRefId, this.InternalPatternRootRefId);
            // The duration is written as whole seconds, the same value LoadFields reads back.
            AddParamTo(aParams, CarrierPlan.Properties.MinDurationToCost, this.MinDurationToCost);
        }

        /// <summary>
        /// Recursively copies a digit-pattern tree into new objects: each node gets the source's
        /// pattern, call type, rate and name, and each source child becomes a new child under the
        /// matching new node. For example, a root with two children, one of which has a child,
        /// yields four new patterns with new IDs.
        /// </summary>
        private static void copyPattern(DigitPattern origDP, DigitPattern newDP)
        {
            // Only these four values are copied; IDs are not, so the copy never shares rows with
            // the source.
            newDP.Pattern = origDP.Pattern;
            newDP.CallTypeRefId = origDP.CallTypeRefId;
            newDP.RateRefId = origDP.RateRefId;
            newDP.Name = origDP.Name;

            // A null child list ends the recursion at this node.
            if (origDP.Children == null)
                return;
            foreach (DigitPattern origChild in origDP.Children)
            {
                // Each copied node is a new pattern with its own ID, linked to its new parent
                // through ParentRefId.
                var newChild = DigitPattern.New();
                newChild.ParentRefId = newDP.ID;
                // The child list is created only when the first child is added, so copied leaves
                // keep whatever child list DigitPattern.New gives them.
                if (newDP.Children == null) newDP.Children = new DigitPatternCollection();
                newDP.Children.Add(newChild);
                // Recursion depth equals the depth of the source tree.
                copyPattern(origChild, newChild);
            }
        }

        /// <summary>
        /// Marks the plan changed under the name "ChildChanged" when the DNIS list changes.
        /// </summary>
        private void childListChanged(object sender, ListChangedEventArgs e)
        {
            // Reset notifications are ignored, so reloading or rebinding the whole list does not
            // mark the plan dirty.
            if (e.ListChangedType == ListChangedType.Reset)
                return;
            PropertyHasChanged("ChildChanged");
        }

        /// <summary>
        /// Runs one trunk group update: {0} becomes the trunk group table, {1} its outbound carrier
        /// plan column and {2} CarrierPlan's own primary-key column name, so the WHERE clause
        /// relies on the trunk group table using that same key column name.
        /// </summary>
        private void ExpectTrunkGroupNonQuery(IDbConnection aConnection, string aCommandText, params KeyValuePair<string, object>[] aParams)
        {
            using (var queryCommand = aConnection.CreateCommand())
            {
                // Only table and column names are formatted into the text; every value is bound as
                // a parameter.
                queryCommand.CommandText = string.Format(aCommandText, TrunkGroup.TableName, TrunkGroup.Properties.OutBoundCarrierPlanRefId.FieldName, CarrierPlan.Properties.ID.FieldName);
                foreach (var item in aParams)
                    mDbWrapper.AddParamWithValue(queryCommand, item.Key, item.Value);
                queryCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Media server counterpart: {0} is the media server table, {1} its carrier plan column and
        /// {2} CarrierPlan's primary-key column name, used as the media server key column.
        /// </summary>
        private void ExecuteMediaServerNonQuery(IDbConnection aConnection, string aCommandText, params KeyValuePair<string, object>[] aParams)
        {
            using (var queryCommand = aConnection.CreateCommand())
            {
                // Parameters are bound by the names given in the statement text, such as
                // @MediaServer and @CarrierPlan.
                queryCommand.CommandText = string.Format(aCommandText, MediaServerBase.TableName, VoiceMediaServerBase.Properties.CarrierPlanRefID.FieldName, CarrierPlan.Properties.ID.FieldName);
                foreach (var item in aParams)
                    mDbWrapper.AddParamWithValue(queryCommand, item.Key, item.Value);
                queryCommand.ExecuteNonQuery();
            }
        }

        private static void LoadDigitPatternFrom(Guid aId, ref DigitPattern aPattern)
        {
            aPattern = new DigitPattern(aId);
            aPattern.LoadInternal(aId);
        }
        /// <summary>
        /// Restricts the assigned media server query to servers whose carrier plan reference equals
        /// this plan's ID.
        /// </summary>
        private void AddWhereMediaServerIsAssignedToCarrierPlan()
        {
            MediaServerAssignmentHelper.Assigned.Where<Guid>(VoiceMediaServerBase.Properties.CarrierPlanRefID, this.ID);
        }

        /// <summary>
        /// Restricts the assigned trunk group query to trunk groups whose outbound carrier plan
        /// reference equals this plan's ID.
        /// </summary>
        private void AddWherTrunkGroupIsAssignedToOutboundCarrierPlan()
        {
            TrunkGroupAssignmentHelper.Assigned.Where<Guid>(TrunkGroup.Properties.OutBoundCarrierPlanRefId, this.ID);
        }
    }
}
