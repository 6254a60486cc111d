using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Validation;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using Range = jaltaRen.Configuration.BusinessObjects.Util.Range;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

    /// <summary>
    /// Hunt groups bridge the gap between individual media entities and intelligent queue. In intelligent queue we can 
    /// reference a hunt group, who in turn could contain extensions capable to handle calls.
    /// </summary>
    [Serializable]
    public class HuntGroup : MediaEntityMembership<HuntGroup, HuntGroupMember, HuntGroupMemberCollection>, IModeOfOperation
    {
        #region Declarations

        #region Properties

        /// <summary>
        /// Static lookup for all property info. Not registered as public properties to reduce clutter. Referenced using the 
        /// standard csla syntax: HuntGroup.Properties.PropertyName
        /// 
        /// Properties whose FieldName and FieldType are not set are properties that are not saved to the database.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// local instance of the class
            /// </summary>
            static HuntGroup local;

            /// <summary>
            /// Retrieves a propertyinfo by the property name
            /// </summary>
            /// <param name="propertyName">propertyName</param>
            /// <returns>A reference to the IpropertyInfo object matching the propertyname</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // An unknown property name throws, because the dictionary indexer is used.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Retrieves all the propertyInfo as a static dictionary. Property name is the key, and the value is the IPropertyInfo object itself.
            /// </summary>
            /// <returns>A dictionary containing all property infos as a key/value pair</returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The property lookup is built once, under the lock, from the properties
                // registered on a HuntGroup instance. Every later call returns the same
                // dictionary.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

                        Local.FieldManager.GetRegisteredProperties().ForEach(
                          aInfo =>
                          {
                              mPropInfoLookup[aInfo.Name] = aInfo;
                          }
                          );

                    }
                }

                return mPropInfoLookup;
            }
            internal static void Initialize()
            {
                // The generic Entity name and ID properties take this class's column names
                // ("Name", "Pkey"). This runs in the static constructor before any instance uses
                // them.
                Entity<HuntGroup>.Properties.Name.FieldName = Name.FieldName;
                Entity<HuntGroup>.Properties.ID.FieldName = ID.FieldName;
            }        
            /// <summary>
            /// This instance exists only so its FieldManager can list the registered properties. It
            /// is created with the private constructor.
            /// </summary>
            private static HuntGroup Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new HuntGroup();
                        }
                    }
                    return local;
                }
            }

            #region Registered Properties

            /// <summary>
            /// The property information for the Failover Media Server property
            /// </summary>
            public static PropertyInfo<Guid> FailOverMediaServerRefId = RegisterProperty<Guid>(typeof(HuntGroup), new PropertyInfo<Guid>("FailOverMediaServerRefId", "FailOverMediaServerRefId", Guid.Empty) { FieldName = "FKFailOver", FieldType = typeof(Guid) });

            /// <summary>
            /// The property information for the Dialable property
            /// </summary>
            public static PropertyInfo<string> Dialable = RegisterProperty<string>(typeof(HuntGroup), new PropertyInfo<string>("Dialable", Resources.Dialable, string.Empty) { FieldName = "Dialable", FieldType = typeof(string) });

            /// <summary>
            /// The property information for the Hunt Group Mode
            /// </summary>
            public static PropertyInfo<HuntGroupMode> Mode = RegisterProperty<HuntGroupMode>(typeof(HuntGroup), new PropertyInfo<HuntGroupMode>("Mode", "Mode", HuntGroupMode.Terminal) { FieldName = "Mode", FieldType = typeof(int) });

            /// <summary>
            /// The property information for the Cos property
            /// </summary>
            public static PropertyInfo<Guid> CosRefId = RegisterProperty<Guid>(typeof(HuntGroup), new PropertyInfo<Guid>("CosRefId", "CosRefId", Guid.Empty) { FieldName = "FKCOS", FieldType = typeof(Guid) });

            /// <summary>
            /// The property information for the Priority property
            /// </summary>
            public static PropertyInfo<int> Priority = RegisterProperty<int>(typeof(HuntGroup), new PropertyInfo<int>("Priority", "Priority", 0) { FieldName = "Priority", FieldType = typeof(int) });

            /// <summary>
            /// The property information for the Reporting property
            /// </summary>
            public static PropertyInfo<string> Reporting = RegisterProperty<string>(typeof(HuntGroup), new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty) { FieldName = "", FieldType = typeof(string) });

            /// <summary>
            /// The property information for the Hunt Group Type
            /// </summary>
            public static PropertyInfo<HuntGroupType> Type = RegisterProperty<HuntGroupType>(typeof(HuntGroup), new PropertyInfo<HuntGroupType>("Type", "Type", HuntGroupType.Voice) { FieldName = "Type", FieldType = typeof(int) });

            /// <summary>
            /// The property information for the Rich Audio Distribution - Phase Timer
            /// </summary>
            public static PropertyInfo<TimeSpan> PhaseTimerRing = RegisterProperty<TimeSpan>(typeof(HuntGroup), new PropertyInfo<TimeSpan>("PhaseTimerRing", "PhaseTimerRing", TimeSpan.Zero) { FieldName = "PhaseTimerRing", FieldType = typeof(int) });

            /// <summary>
            /// The property information for the the current state of all members in the hunt group - InService, OOS, Unlicensed
            /// </summary>
            public static PropertyInfo<PortState> PortState = RegisterProperty<PortState>(typeof(HuntGroup), new PropertyInfo<PortState>("PortState", "PortState", global::Elderix.Routing.Workflow.Common.Telephony.PortState.InService) { FieldName = "PortState", FieldType = typeof(int) });

            /// <summary>
            /// The property information for the Callflow
            /// </summary>
            public static PropertyInfo<Guid> CallflowRefId = RegisterProperty<Guid>(typeof(HuntGroup), new PropertyInfo<Guid>("CallflowRefId", "CallflowRefId", Guid.Empty) { FieldName = "FKCallflow", FieldType = typeof(Guid) });

            #endregion

            #region Brought over from MEM

            /// <summary>
            /// Name representing the media Server (Not to be confused with media server type)
            /// </summary>
            public static PropertyInfo<string> MediaServerName = RegisterProperty<string>(typeof(HuntGroup), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty) { FieldName = "MediaServerName", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("Name", Resources.Name) { FieldName = "Name", FieldType = typeof(string), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });

            /// <summary>
            /// The reference id of the media server employed (reference to Sw or PBX PBX uses this property and therefor this might not make sense) 
            /// </summary>
            public static PropertyInfo<Guid> MediaServerRefId = RegisterProperty<Guid>(typeof(HuntGroup), new PropertyInfo<Guid>("MediaServerRefId", Resources.MediaServer, Guid.Empty) { FieldName = "FKNode", FieldType = typeof(Guid) });

            /// <summary>
            /// When set cause this object to be active
            /// </summary>
            public static PropertyInfo<bool> IsActive = RegisterProperty<bool>(typeof(HuntGroup), new PropertyInfo<bool>("IsActive", Resources.IsActive, false) { FieldName = "isActive", FieldType = typeof(bool) });

            /// <summary>
            /// The reference id of the site
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(HuntGroup), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty) { FieldName = "", FieldType = typeof(Guid) });

            /// <summary>
            /// Realtime monitoring on the given entity is enabled
            /// </summary>
            public static PropertyInfo<bool> IsRealTime = RegisterProperty<bool>(typeof(HuntGroup), new PropertyInfo<bool>("IsRealTime", "IsRealTime", false) { FieldName = "IsRealTime", FieldType = typeof(bool) });

            /// <summary>
            /// When set indicates this object exists on the physical Media Server (PBX) 
            /// </summary>
            public static PropertyInfo<bool> ExistsOnMediaServer = RegisterProperty<bool>(typeof(HuntGroup), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer", false) { FieldName = "ExistsOnPBX", FieldType = typeof(bool) });

            /// <summary>
            /// Property representing the Media Server Type - SW 6.3, SW 7.0
            /// </summary>
            public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty<NodeTypes>(typeof(HuntGroup), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", NodeTypes.Unknown) { FieldName = "MediaServerType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType") { FieldName = "FKNodeType", FieldType = typeof(NodeTypes), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });

            /// <summary>
            /// Property representing the Media Server Family Type - SX200, MX, Dev
            /// </summary>
            public static PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty<NodeFamilies>(typeof(HuntGroup), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", NodeFamilies.Unknown)
            {
                FieldName = "MediaServerFamilyType",
                FieldType = typeof(int),
                LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeType", "MediaServerFamilyType")
                {
                    FieldName = "FKNodeType",
                    FieldType = typeof(NodeFamilies),
                    SecondaryTableName = "tblEnterpriseConfig_Node",
                    PrimaryJoinFieldName = "FKNode",
                    SecondaryJoinFieldName = "Pkey",
                    LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType")
                    {
                        FieldName = "FKNodeFamily",
                        FieldType = typeof(NodeFamilies),
                        SecondaryTableName = "tblLookup_NodeType",
                        PrimaryJoinFieldName = "FKNodeType",
                        SecondaryJoinFieldName = "Pkey"
                    }
                }
            });

            /// <summary>
            /// ID - Primary Key
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(HuntGroup), new PropertyInfo<Guid>("ID", "ID", Guid.Empty) { FieldName = "Pkey", FieldType = typeof(Guid) });

            /// <summary>
            /// Name
            /// </summary>
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(HuntGroup), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });

            /// <summary>
            /// Created
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(HuntGroup), new PropertyInfo<DateTime>("Created", Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            /// <summary>
            /// LastModified
            /// </summary>
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(HuntGroup), new PropertyInfo<DateTime>("LastModified", Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            /// <summary>
            /// CreatedBy
            /// </summary>
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(HuntGroup), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });

            /// <summary>
            /// LastModifiedBy
            /// </summary>
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(HuntGroup), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            #endregion

            #region readonly object

            /// <summary>
            /// lock object
            /// </summary>
            private static readonly object sync = new object();
            private static readonly object lLookupSync = new object();

            #endregion

            #region Lookup

            static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            #endregion
        }

        #endregion

        /// <summary>
        /// property changed name for real-time monitoring
        /// </summary>
        public const string cRealtimeMonitoringDisabled = "RealtimeMonitoringDisabled";

        /// <summary>
        /// The maximum number of ports supported by a Hunt Group
        /// </summary>
        public const int MaxPortsAllowed = 64;

        private string mDialable;
        private Guid mCallflowRefId;
        private Guid mCosRefId;
        /// <summary>
        /// A new hunt group starts at priority 1. Loaded groups take the stored value.
        /// </summary>
        private int mPriority = 1;
        private HuntGroupType mType;
        private HuntGroupMode mMode;
        private TimeSpan mPhaseTimerRing;
        private PortState mPortState;
        private MediaServerBase m_failOverMediaServer;
        private Guid m_failOverMediaServerRefID = Guid.Empty;
        #endregion

        #region constructor

        /// <summary>
        /// Use HuntGroup specific properties to define which type of media object we are representing
        /// </summary>
        static HuntGroup()
        {
            // The table name and device type must be set before any hunt group is loaded or saved,
            // which is why they are set in the static constructor.
            SetTableName("tblConfig_HuntGroup");
            mDeviceType = DeviceTypes.HuntGroup;

            Properties.Initialize();
            var lConverter = PropertyConverter.GetInstance();
            // These converters map the enum and TimeSpan properties to the int columns declared by
            // their FieldType.
            lConverter.Register<HuntGroupMode, int>(Properties.Mode, aMode => (int)aMode, aInt => (HuntGroupMode)aInt);
            lConverter.Register<HuntGroupType, int>(Properties.Type, aType => (int)aType, aInt => (HuntGroupType)aInt);
            lConverter.Register<PortState, int>(Properties.PortState, aState => (int)aState, aInt => (PortState)aInt);
            // The phase timer is stored as whole seconds: the cast truncates, so 12.7 s is saved
            // as 12 and read back as 12 s.
            lConverter.Register(Properties.PhaseTimerRing, aTimeSpan => (int)aTimeSpan.TotalSeconds, aInt => TimeSpan.FromSeconds(aInt));
        }

        private HuntGroup() { }

        internal HuntGroup(Guid aId)
            : base(aId)
        { }

        /// <summary>
        /// Create a hunt group from a query result
        /// </summary>
        /// <param name="aResult">IQueryResult holding the hunt group</param>
        /// <param name="aIsChild">Whether the hunt group is a child object</param>
        public HuntGroup(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        #endregion

        #region properties that don't fit well in the generic type above

        /// <summary>
        /// The name of the Failover Media Server - not persist -
        /// </summary>
        [Browsable(false)]
        public string FailOverMediaServerName
        {
            // The name is looked up on every read and is not stored.
            get { return LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(FailOverMediaServerRefId); }
        }

        [PropertyMetadata("FKFailOver")]
        public Guid FailOverMediaServerRefId
        {
            get { return m_failOverMediaServerRefID; }
            set
            {
                // The name is derived from the reference id, so a name change is raised together
                // with the id change. Setting the same id raises nothing.
                if (!m_failOverMediaServerRefID.Equals(value))
                {
                    m_failOverMediaServerRefID = value;
                    PropertyHasChanged("FailOverMediaServerRefId");
                    PropertyHasChanged("FailOverMediaServerName");
                }
            }
        }

        ///<summary>
        /// Represents the extension number for the ACD/UCD queue
        /// </summary>
        [PropertyMetadata("Dialable")]
        public override string Dialable
        {
            get { return mDialable; }
            set
            {
                SetPropertyValue(ref mDialable, value, Properties.Dialable);
            }
        }

        /// <summary>
        /// Property representing the hunt group mode, ring all extensions / cicular
        /// </summary>
        [PropertyMetadata("Mode", FieldType = typeof(int))]
        public HuntGroupMode Mode
        {
            get { return mMode; }
            set
            {
                SetPropertyValue(ref mMode, value, Properties.Mode);
            }
        }

        /// <summary>
        /// Foreign key to a COS
        /// </summary>
        [PropertyMetadata("FKCOS")]
        public Guid CosRefId
        {
            get { return mCosRefId; }
            set
            {
                SetPropertyValue(ref mCosRefId, value, Properties.CosRefId);
            }
        }

        /// <summary>
        /// Priority	
        /// </summary>
        [PropertyMetadata("Priority")]
        public int Priority
        {
            get { return mPriority; }
            set
            {
                SetPropertyValue(ref mPriority, value, Properties.Priority);
            }
        }

        /// <summary>
        /// Proxy for Dialable
        /// </summary>
        [PropertyMetadata("")]
        public override string Reporting
        {
            // Reporting has no column of its own. Reads and writes go straight to Dialable, so
            // both always hold the same value.
            get { return Dialable; }
            set
            {
                Dialable = value;
            }
        }

        /// <summary>
        /// Property representing hunt group type - Voice / RAD
        /// </summary>
        [PropertyMetadata("Type", FieldType = typeof(int))]
        public HuntGroupType Type
        {
            get { return mType; }
            set
            {
                SetPropertyValue(ref mType, value, Properties.Type);
            }
        }

        /// <summary>
        /// Phase timer used for rich audio distribution hunt groups
        /// </summary>
        [PropertyMetadata("PhaseTimerRing", FieldType = typeof(int))]
        public TimeSpan PhaseTimerRing
        {
            get { return mPhaseTimerRing; }
            set
            {
                SetPropertyValue(ref mPhaseTimerRing, value, Properties.PhaseTimerRing);
            }
        }

        /// <summary>
        /// This is here to aid with proper naming convention.  By default all properties indicate enable not the negative
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RealtimeMonitoringDisabled
        {
            get { return !IsRealTime; }
            set
            {
                // IsRealTime is the stored value, and this property is only its negation. The
                // extra change notification is raised only on an actual change.
                if (RealtimeMonitoringDisabled != value)
                {
                    IsRealTime = !value;
                    PropertyHasChanged(cRealtimeMonitoringDisabled);
                }
            }
        }


        /// <summary>
        /// Represents the state of the HuntGroup and its members
        /// </summary>
        [PropertyMetadata("PortState", FieldType = typeof(int))]
        public PortState PortState
        {
            get { return mPortState; }
            set
            {
                SetPropertyValue(ref mPortState, value, Properties.PortState);
            }
        }

        /// <summary>
        /// Reference to Callflow
        /// </summary>
        [PropertyMetadata("FKCallflow")]
        public Guid CallflowRefId
        {
            get
            {
                return mCallflowRefId;
            }
            set
            {
                SetPropertyValue(ref mCallflowRefId, value, Properties.CallflowRefId);
            }
        }

        /// <summary>
        /// Returns the Device Type as described by the phone switch
        /// </summary>
        public override DeviceTypes DeviceType
        {
            get { return DeviceTypes.HuntGroup; }
        }

        #endregion

        #region base class overrides

        /// <summary>
        /// Retrieve the failover media server of the current group
        /// </summary>
        /// <returns>MediaServerBase object representing the failover media server</returns>
        public MediaServerBase GetFailOverMediaServer()
        {


            // The cached server is dropped when the reference is empty, and it is fetched again
            // only when the reference points to a different server than the cached one.
            if (m_failOverMediaServerRefID == Guid.Empty)
            {
                m_failOverMediaServer = null;
            }
            else if (m_failOverMediaServer == null || m_failOverMediaServer.ID != m_failOverMediaServerRefID)
            {
                m_failOverMediaServer = MediaServerBase.GetByID(m_failOverMediaServerRefID);
            }

            return m_failOverMediaServer;
        }

        /// <summary>
        /// Set the RefID of the media server which value is to be pulled from
        /// </summary>
        /// <param name="value">MediaServerBase object</param>
        public void SetFailOverMediaServer(MediaServerBase value)
        {
            // This is a reference comparison. Passing null clears the reference to Guid.Empty.
            if (m_failOverMediaServer != value)
            {
                m_failOverMediaServer = value;
                // Setting the id here also raises the change notifications for the id and the
                // name.
                FailOverMediaServerRefId = m_failOverMediaServer == null ? Guid.Empty : m_failOverMediaServer.ID;
            }
        }

        /// <summary>
        /// Hackish -- Remove from group 
        /// </summary>
        /// <param name="aMembers">Members to remove from the hunt group</param>
        public override void RemoveFromGroup(IEntity[] aMembers)
        {
            base.RemoveFromGroup(aMembers);

            // Every member passed in must be a HuntGroupMember, or the cast in the loop throws.
            foreach (HuntGroupMember e in aMembers)
            {
                // A removed member whose extension type matches the group type (VwmMessaging for
                // Voice, VwmRad for Rad) stays listed as a non-member with priority -1. Any other
                // removed member is dropped from the non-member list.
                if (((Type == HuntGroupType.Voice) && (e.ExtType == ExtensionType.VwmMessaging)) ||
                    ((Type == HuntGroupType.Rad) && (e.ExtType == ExtensionType.VwmRad)))
                {
                    e.SetPriority(-1);
                }
                else
                {
                    NonMembers.Remove(e);
                }
            }
            // The remaining members are renumbered so their priorities stay contiguous after the
            // removal.
            UpdatePriority();
        }

        /// <summary>
        /// Hack
        /// </summary>
        /// <param name="nonMembers">Non members to add to this group</param>
        public override void AddToGroup(IEntity[] nonMembers)
        {
            // Fix to update the priority
            int lPriority = 1;
            // New members are numbered after the existing ones. With 3 members, adding two gives
            // priorities 4 and 5.
            foreach (var entity in nonMembers)
            {
                ((HuntGroupMember)entity).SetPriority(Members.Count + lPriority++);
            }
            // Priorities are assigned before the base call, so Members.Count still holds only the
            // members that were already there.
            base.AddToGroup(nonMembers);
        }

        /// <summary>
        /// Load the members of the current entity
        /// </summary>
        /// <param name="aPageIndex">Page index</param>
        /// <param name="aPageSize">Size of a page</param>
        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            // The member filter is reset to this group before the base load, so members come from
            // this group only.
            Members.Where(this, false);
            base.LoadMembers(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Load the non members of the given entity
        /// </summary>
        /// <param name="aPageIndex">Page index</param>
        /// <param name="aPageSize">Size of a page</param>
        public override void LoadNonMembers(int aPageIndex, int aPageSize)
        {
            // Earlier filters are cleared first so the filter for the current type does not add to
            // a previous one.
            NonMembers.ClearWhere();

            // The candidate extensions depend on group type: Rad uses VwmRad, Voice uses
            // VwmMessaging, PreAnnounce uses PreAnnounce, and any other type uses any VWM
            // extension.
            switch (Type)
            {
                case HuntGroupType.Rad:
                    NonMembers.Where(this, true).WhereIsSpecificTypes(new List<ExtensionType> { ExtensionType.VwmRad });
                    break;
                case HuntGroupType.Voice:
                    NonMembers.Where(this, true).WhereIsSpecificTypes(new List<ExtensionType> { ExtensionType.VwmMessaging });
                    break;
                case HuntGroupType.PreAnnounce:
                    NonMembers.Where(this, true).WhereIsSpecificTypes(new List<ExtensionType> { ExtensionType.PreAnnounce });
                    break;
                default:
                    NonMembers.Where(this, true).WhereIsVWM();
                    break;
            }

            NonMembers.Load(aPageIndex, aPageSize);

            // The paging helper needs the page size before it counts records or synchronises later
            // pages.
            PagingStateHelper.PageSize = aPageSize;

            var lPage = aPageIndex;
            // Keep loading further pages while the current page is empty, or while it is short and
            // every record on it is one already marked as removed. Paging only continues when
            // non-member records exist and more pages are reported. For example, with a page size
            // of 10, if 3 records load and all 3 are in MembersRemoved, the next page is fetched.
            while ((!NonMembers.Any() || (PagingStateHelper.MembersRemoved.Any() && (NonMembers.Count < aPageSize) && (PagingStateHelper.MembersRemoved.Count == NonMembers.Count))) && (PagingStateHelper.TotalNumberOfNonMemberRecords(this) > 0 && NonMembers.HasMorePages))
            {
                lPage++;
                // The synchronisation is told whether the caller asked for the first page, so
                // later pages merge against that state.
                PagingStateHelper.SynchronizeNonMembersCollection(NonMembers.Load(lPage, aPageSize), aPageIndex == 1);
            }

            // Entries in MembersRemoved are taken out of the non-member list, except for the
            // VwmMessaging, VwmUpiq, VwmOutbound and VwmHPiQ extension types, which stay visible.
            NonMembers.Remove(PagingStateHelper.MembersRemoved.FindAll(e =>
                                                                           e.ExtType != ExtensionType.VwmMessaging &&
                                                                           e.ExtType != ExtensionType.VwmUpiq &&
                                                                           e.ExtType != ExtensionType.VwmOutbound &&
                                                                           e.ExtType != ExtensionType.VwmHPiQ).ToArray());
        }

        /// <summary>
        /// Returns the Media Entity ID
        /// </summary>
        /// <returns>MediaEntityID</returns>
        public override MediaEntityID MediaEntityID()
        {
            // The media entity is identified by table, dialable number, id and primary media
            // server.
            return new MediaEntityID(Entity<HuntGroup>.TableName, new KeyValuePair<string, string>(Properties.Dialable.Name, Dialable), ID, MediaServerRefId);
        }

        /// <summary>
        /// Once the refresh on the member / none members are done we need to remove 
        /// </summary>
        /// <param name="updatedItem">Updated hunt group</param>
        public override void OnAfterSave(HuntGroup updatedItem)
        {
            // The member filter is set again before the base refresh, so members reloaded after a
            // save still belong to this group.
            Members.Where(this, false);
            base.OnAfterSave(updatedItem);
        }

        #endregion

        #region abstract class overrides
        /// <summary>
        /// Name of the membership table for the hunt group, in this case tblConfig_HuntGroupMembers
        /// </summary>
        protected override string MembersTableName
        {
            get { return "tblConfig_HuntGroupMembers"; }
        }

        /// <summary>
        /// The name of the extension field in the membership table
        /// </summary>
        protected override string ChildIdField
        {
            get { return "FKExtension"; }
        }

        /// <summary>
        /// The name of the parent key in the membership table. In this case HuntGroup.
        /// </summary>
        protected override string ParentIdField
        {
            get { return "FKHuntGroup"; }
        }

        /// <summary>
        /// Returns the type of members that can be associated with the hunt group
        /// </summary>
        /// <returns>HuntGroupMember type</returns>
        protected override Type GetMemberType()
        {
            return typeof(HuntGroupMember);
        }

        /// <summary>
        /// Besides the base write rules, this adds the write-once rule on Type.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();
            // Type can be written only once, so a group's type cannot change after it has been
            // set.
            AddCanWriteRule(Properties.Type, CommonRules.WriteOnce<HuntGroup>);
        }

        /// <summary>
        /// Besides the base rules, this adds the dialable, phase timer, mode, member-type and
        /// failover validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // make reporting validity coincide with dialable
            ValidationRules.AddDependentProperty(Properties.Reporting, Properties.Dialable, true);

            // adding rule first since our right now only shared rule doesn't get added -> thus nameless
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Dialable, RuleSeverity.Error)
            {
                Description = String.Format(Resources.Invalid_EmptyField, Resources.Dialable)
            }, 2);

            ValidationRules.AddRule<HuntGroup, RuleArgs>(CheckDialableNumber,
                new RuleArgs(Properties.Dialable, RuleSeverity.Error) { Description = Resources.ErrorDialable7Digits }, 4);

            ValidationRules.AddRule<HuntGroup, RuleArgs>(CheckPhaseTimerWithType, new RuleArgs(Properties.PhaseTimerRing, RuleSeverity.Error) { Description = Resources.ErrorPhaseTimerInNonRadType }, 6);
            // Changing Type checks the phase timer rule again.
            ValidationRules.AddDependentProperty(Properties.Type, Properties.PhaseTimerRing);
            ValidationRules.AddRule<HuntGroup, RuleArgs>(CheckTypeMode, new RuleArgs(Properties.Mode, (RuleSeverity.Error)) { Description = Resources.ErrorCircularRadHuntGroup }, 7);
            // Mode and Type are checked again together, so a Rad and Circular combination is
            // flagged whichever of the two changes.
            ValidationRules.AddDependentProperty(Properties.Mode, Properties.Type, true);
            ValidationRules.AddRule<HuntGroup, RuleArgs>(CheckPhaseTimerValue, new RuleArgs(Properties.PhaseTimerRing, RuleSeverity.Error) { Description = Resources.ErrorPhaseTimerOverflow }, 8);

            // The member-type rule is attached to the members property, so it is checked against
            // the current member list.
            ValidationRules.AddRule<HuntGroup, RuleArgs>(CheckValidMemberTypes, new RuleArgs(MembersPropertyName, RuleSeverity.Error) { Description = Resources.ErrorHuntGroupTypeMismatchExtensionType }, 9);

            ValidationRules.AddRule<HuntGroup, RuleArgs>(CheckValidTypeForFailover, new RuleArgs(Properties.FailOverMediaServerRefId, (RuleSeverity.Error)) { Description = Resources.ErrorHuntGroupTypeFailoverMismatch }, 10);
            ValidationRules.AddRule<HuntGroup, RuleArgs>(CheckPrianryAndFailover, new RuleArgs(Properties.FailOverMediaServerRefId, (RuleSeverity.Error)) { Description = Resources.ErrorFailoverMatchingPrimary }, 11);
            // Changing the primary media server checks the failover rules again.
            ValidationRules.AddDependentProperty(Properties.MediaServerRefId, Properties.FailOverMediaServerRefId);
        }

        /// <summary>
        /// Add additional parameters - used for the update method
        /// </summary>
        /// <param name="aParams">dictionary holding Key/Value pair</param>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            base.AdditionalParams(aParams);
            // add to the dictionary
            AddParamTo(aParams, Properties.FailOverMediaServerRefId, FailOverMediaServerRefId);
            AddParamTo(aParams, Properties.Dialable, Dialable);
            AddParamTo(aParams, Properties.Mode, Mode);
            AddParamTo(aParams, Properties.Type, Type);
            AddParamTo(aParams, Properties.CallflowRefId, CallflowRefId);
            AddParamTo(aParams, Properties.CosRefId, CosRefId);
            AddParamTo(aParams, Properties.PortState, PortState);
            AddParamTo(aParams, Properties.Priority, Priority);
            AddParamTo(aParams, Properties.PhaseTimerRing, PhaseTimerRing);
            // The group-specific values are added after the base parameters and before the
            // redundant ones.
            AddRedundantParams(aParams);
        }

        /// <summary>
        /// Load the fields
        /// </summary>
        /// <param name="aQueryResult">IQueryResult</param>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);

            // Loading writes the fields directly, bypassing the setters, so no change
            // notifications or rule checks happen during a load.
            m_failOverMediaServerRefID = aQueryResult.GetField<Guid>(Properties.FailOverMediaServerRefId);
            mDialable = aQueryResult.GetField<string>(Properties.Dialable);
            mMode = aQueryResult.GetField<HuntGroupMode>(Properties.Mode);
            mCallflowRefId = aQueryResult.GetField<Guid>(Properties.CallflowRefId);
            mCosRefId = aQueryResult.GetField<Guid>(Properties.CosRefId);
            mPriority = aQueryResult.GetField<int>(Properties.Priority);
            mType = aQueryResult.GetField<HuntGroupType>(Properties.Type);
            mPhaseTimerRing = aQueryResult.GetField<TimeSpan>(Properties.PhaseTimerRing);
            mPortState = aQueryResult.GetField<PortState>(Properties.PortState);
        }

        /// <summary>
        /// Setup how we delete an item from the group
        /// </summary>
        /// <param name="aCommand">IDbCommand</param>
        /// <param name="aDeletedItem">aDeletedItem</param>
        protected override void SetupDeleteItemCommand(IDbCommand aCommand, HuntGroupMember aDeletedItem)
        {
            aCommand.CommandText = "proc_Config_HuntGroup_RemoveMember";
            aCommand.CommandType = CommandType.StoredProcedure;
            // Clear the previous parameters
            aCommand.Parameters.Clear();

            // The command is reused for each member, so the previous member's parameters are
            // cleared first.
            mDbWrapper.AddParamWithValue(aCommand, "@Group", ID);
            mDbWrapper.AddParamWithValue(aCommand, "@Member", aDeletedItem.ID);
        }

        /// <summary>
        /// Setup how we add an item to the group
        /// </summary>
        /// <param name="aCommand">IdbCommand</param>
        /// <param name="aMember">aValue</param>
        protected override void SetupAddedMemberCommand(IDbCommand aCommand, HuntGroupMember aMember)
        {
            aCommand.CommandText = "proc_Config_HuntGroupMember_InsertUpdate";
            aCommand.CommandType = CommandType.StoredProcedure;
            // Clear the previous parameters
            aCommand.Parameters.Clear();

            // Each membership row is saved under this group's id, with the member's current
            // priority.
            mDbWrapper.AddParamWithValue(aCommand, HuntGroupMember.Properties.HuntGroupRefID, ID);
            mDbWrapper.AddParamWithValue(aCommand, "@FKExtension", aMember.ID);
            mDbWrapper.AddParamWithValue(aCommand, HuntGroupMember.Properties.Priority, aMember.Priority);
            // The membership row takes its audit values from the group, not from the member. A
            // null CreatedBy is sent as an empty string.
            mDbWrapper.AddParamWithValue(aCommand, HuntGroupMember.Properties.Created, Created);
            mDbWrapper.AddParamWithValue(aCommand, HuntGroupMember.Properties.CreatedBy, CreatedBy ?? String.Empty);
            mDbWrapper.AddParamWithValue(aCommand, HuntGroupMember.Properties.LastModified, LastModified);
            mDbWrapper.AddParamWithValue(aCommand, HuntGroupMember.Properties.LastModifiedBy, LastModifiedBy);
        }

        /// <summary>
        /// Proxy for the constraint values
        /// </summary>
        /// <returns>string array of constraints</returns>
        protected override string[] ConstraintValues()
        {
            // The uniqueness constraint combines media server and dialable, so the same number may
            // be used on different media servers. For example, a constraint value looks like
            // "<server guid>|1234".
            return new[] { TableName, MediaServerRefId + "|" + Dialable };
        }

        /// <summary>
        /// Add the media server name to the collection of constraints 
        /// </summary>
        /// <param name="constraints">IDictionary representing the constraints</param>
        protected override void AdditionalConstraintValues(IDictionary constraints)
        {
            IMediaServer lMediaServer = GetMediaServerLookupValue();
            // The constraint shows the media server by name. It is an empty string when no media
            // server is found in the lookup.
            constraints[Properties.MediaServerRefId.FieldName] = lMediaServer == null ? string.Empty : lMediaServer.Name;
        }
        #endregion

        #region methods

        /// <summary>
        /// This is used after members are removed, so the remaining priorities stay contiguous.
        /// </summary>
        private void UpdatePriority()
        {
            // This renumbers members 1..n in their sorted priority order, which closes gaps.
            // Priorities 1, 3, 4 become 1, 2, 3, and a -1 sorts first and becomes 1.
            int lPriority = 1;
            // item sorted by priority
            foreach (HuntGroupMember lMember in SortedMembers)
            {
                lMember.Priority = lPriority++;
            }
        }
        #endregion

        #region business rules

        private static bool CheckDialableNumber(HuntGroup aEntity, RuleArgs aArgs)
        {
            // The dialable number must match the common dialable pattern, with a length of 1 to 7.
            var lRegex = CommonRules.DialableValidator(aArgs.PropertyName, new Range(1, 7));
            return CommonRules.RegExMatch(aEntity, lRegex);
        }

        private static bool CheckPhaseTimerWithType(HuntGroup aHuntGroup, RuleArgs aArgs)
        {
            // A positive phase timer is allowed only on Rad groups. Zero or negative passes for
            // any type.
            return aHuntGroup.PhaseTimerRing <= TimeSpan.Zero || aHuntGroup.Type == HuntGroupType.Rad;
        }

        private static bool CheckValidMemberTypes(HuntGroup aHuntGroup, RuleArgs aArgs)
        {
            ExtensionType lExpectedType;
            switch (aHuntGroup.Type)
            {
                case HuntGroupType.Rad:
                    // The description is reformatted on each run so the message names the group
                    // type and the expected extension type.
                    aArgs.Description = String.Format(Resources.ErrorHuntGroupTypeMismatchExtensionType,
                                                      Resources.HuntGroupType_Rad, Resources.ExtensionType_VwmRad);
                    lExpectedType = ExtensionType.VwmRad;
                    break;
                case HuntGroupType.Voice:
                    aArgs.Description = String.Format(Resources.ErrorHuntGroupTypeMismatchExtensionType,
                                                      Resources.HuntGroupType_Voice,
                                                      Resources.ExtensionType_VwmMessaging);
                    lExpectedType = ExtensionType.VwmMessaging;
                    break;
                // Only Rad and Voice groups restrict member types. Every other type passes without
                // checking members.
                default://don't care
                    return true;
            }

            // Three flags are tracked: a member of another VWM extension type, a non-VWM member,
            // and a member of the expected type.
            bool lHasNonWvmMember = false;
            bool lHasNonExpectedExtMember = false;
            bool lHasExpectedExtMember = false;
            foreach (HuntGroupMember lMember in aHuntGroup.Members)
            {
                if (lMember.ExtType != lExpectedType)
                {
                    if (Extension.IsVWMExtensionType(lMember.ExtType))
                    {
                        lHasNonWvmMember = true;
                    }
                    else
                    {
                        lHasNonExpectedExtMember = true;
                    }
                }
                else
                {
                    lHasExpectedExtMember = true;
                }

                // Once all three flags are set, the result can no longer change, so the scan stops
                // early.
                if (lHasNonWvmMember && lHasNonExpectedExtMember && lHasExpectedExtMember)
                {
                    break;
                }
            }

            // The rule fails if any member has a VWM type other than the expected one, or if
            // expected-type members are mixed with non-VWM members. A group made up only of
            // non-VWM members, or an empty group, passes.
            if ((lHasNonExpectedExtMember && lHasExpectedExtMember) || lHasNonWvmMember)
            {
                return false;
            }

            return true;
        }

        private static bool CheckPhaseTimerValue(HuntGroup aHuntGroup, RuleArgs aArgs)
        {
            // The upper bound is 99 seconds. Together with whole-second storage, the stored value
            // is at most 99.
            return aHuntGroup.PhaseTimerRing <= TimeSpan.FromSeconds(99);
        }

        private static bool CheckTypeMode(HuntGroup aHuntGroup, RuleArgs aArgs)
        {
            // A Rad group may not use Circular mode. Every other type and mode combination passes.
            return aHuntGroup.Mode != HuntGroupMode.Circular || aHuntGroup.Type != HuntGroupType.Rad;
        }

        private static bool CheckValidTypeForFailover(HuntGroup aHuntGroup, RuleArgs aArgs)
        {
            // A failover media server may be set only on Voice or VoiceMail groups. An empty
            // reference always passes.
            return aHuntGroup.FailOverMediaServerRefId == Guid.Empty || aHuntGroup.Type == HuntGroupType.Voice || aHuntGroup.Type == HuntGroupType.VoiceMail;
        }


        private static bool CheckPrianryAndFailover(HuntGroup aHuntGroup, RuleArgs aArgs)
        {
            // The failover server must differ from the primary server. The check is skipped when
            // either reference is empty.
            return aHuntGroup.FailOverMediaServerRefId == Guid.Empty || aHuntGroup.MediaServerRefId == Guid.Empty || aHuntGroup.FailOverMediaServerRefId != aHuntGroup.MediaServerRefId;
        }
        #endregion
    }
}
