/*
 * Defines AgentGroup, a Csla business object for a group of agents on a media server, stored in
 * tblConfig_AgentGroup with its links to agents in tblConfig_AgentGroupMembers. The nested
 * Properties class registers the property metadata, some of it with join chains into node tables,
 * and lazily builds a name-to-PropertyInfo dictionary from a shared throwaway instance. An
 * instance reads its columns in LoadFields and writes them back through AdditionalParams, while
 * its setters raise PropertyHasChanged so the rules from AddBusinessRules and AddCanWriteRules run
 * again. A PropertyChanged handler keeps derived values in step, such as copying Reporting into
 * Dialable. Members and non-members are loaded by setting a filter on the collection and then
 * calling the base paging loader. The per-channel flags decide which node types and media server
 * ids the group maps to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// The generic arguments of MediaEntityMembership tie this group to AgentGroupMember items held
    /// in an AgentGroupMemberCollection, and the overrides below supply the member table, the key
    /// columns and the commands the base class uses for them.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Object representing agent groups on media servers. An agent group
    /// is a grouping of associated agents on a media server, and is
    /// synonamous with a skill group on Realtime CCS.
    /// </summary>
    public class AgentGroup :
        MediaEntityMembership<AgentGroup, AgentGroupMember, AgentGroupMemberCollection>,
        IResiliantMediaEntity,
        IReportingEntity
    {
        /// <summary>
        /// Each field registers a PropertyInfo against typeof(AgentGroup). The second constructor
        /// argument is a display name, given either as a literal or as a resource string. The
        /// static readonly fields are set up in textual order the first time the class is touched.
        /// </summary>
        public static class Properties
        {
	        public static readonly PropertyInfo<AgentGroupMemberCollection> Members
                    = RegisterProperty<AgentGroupMemberCollection>(typeof(AgentGroup), new PropertyInfo<AgentGroupMemberCollection>("Members", ""));
            public static readonly PropertyInfo<bool> RealTimeEventsEnabled
                = RegisterProperty<bool>(typeof (AgentGroup), new PropertyInfo<bool>("RealTimeEventsEnabled", "RealTimeEventsEnabled"));
            public static readonly PropertyInfo<Guid> SiteRefId
                = RegisterProperty<Guid>(typeof(AgentGroup), new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId));
            public static readonly PropertyInfo<bool> QueueCallersToGroup
                = RegisterProperty<bool>(typeof (AgentGroup), new PropertyInfo<bool>("QueueCallersToGroup", "QueueCallersToGroup"));
            public static readonly PropertyInfo<bool> GroupUsesSkills
                = RegisterProperty<bool>(typeof (AgentGroup), new PropertyInfo<bool>("GroupUsesSkills", "GroupUsesSkills"));
            public static readonly PropertyInfo<bool> IsEnabledForVoice
                = RegisterProperty<bool>(typeof (AgentGroup), new PropertyInfo<bool>("IsEnabledForVoice", "IsEnabledForVoice"));
            public static readonly PropertyInfo<bool> IsEnabledForChat
                = RegisterProperty<bool>(typeof (AgentGroup), new PropertyInfo<bool>("IsEnabledForChat", "IsEnabledForChat"));
			
            public static readonly PropertyInfo<bool> IsEnabledForOpenMedia
                = RegisterProperty<bool>(typeof(AgentGroup), new PropertyInfo<bool>("IsEnabledForOpenMedia", "IsEnabledForOpenMedia"));
			
            public static readonly PropertyInfo<bool> IsEnabledForEmail
                = RegisterProperty<bool>(typeof (AgentGroup), new PropertyInfo<bool>("IsEnabledForEmail", "IsEnabledForEmail"));
            public static readonly PropertyInfo<bool> IsEnabledForSMS
                = RegisterProperty<bool>(typeof (AgentGroup), new PropertyInfo<bool>("IsEnabledForSMS", "IsEnabledForSMS"));
            public static readonly PropertyInfo<string> FailOverMediaServerName
                = RegisterProperty<string>(typeof (AgentGroup), new PropertyInfo<string>("FailOverMediaServerName", "", string.Empty));
            public static readonly PropertyInfo<string> Dialable
                = RegisterProperty<string>(typeof (AgentGroup), new PropertyInfo<string>("Dialable", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Dialable));
            public static readonly PropertyInfo<Guid> FailOverMediaServerRefId
                = RegisterProperty<Guid>(typeof (AgentGroup), new PropertyInfo<Guid>("FailOverMediaServerRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.FailoverMediaServer));
            /// <summary>
            /// LinkedProperty records that this value is not a column of the group table. It is the
            /// Name column of tblEnterpriseConfig_Node, reached by matching this table's FKNode
            /// against that table's Pkey.
            /// </summary>
            public static readonly PropertyInfo<string> MediaServerName =
                RegisterProperty(typeof(AgentGroup), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty)
                {
                    FieldName = "MediaServerName",
                    FieldType = typeof(string),
                    LinkedProperty = new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name)
                    {
                        FieldName = "Name",
                        FieldType = typeof(string),
                        SecondaryTableName = "tblEnterpriseConfig_Node",
                        PrimaryJoinFieldName = "FKNode",
                        SecondaryJoinFieldName = "Pkey"
                    }
                });
            public static readonly PropertyInfo<Guid> MediaServerRefId =
                RegisterProperty(typeof(AgentGroup), new PropertyInfo<Guid>("MediaServerRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.MediaServer));
            public static readonly PropertyInfo<bool> IsActive =
                RegisterProperty(typeof(AgentGroup), new PropertyInfo<bool>("IsActive", jaltaRen.Configuration.BusinessObjects.Properties.Resources.IsActive));
            public static readonly PropertyInfo<bool> IsRealTime =
                RegisterProperty(typeof (AgentGroup), new PropertyInfo<bool>("IsRealTime", "IsRealTime"));
            public static readonly PropertyInfo<string> Reporting =
                RegisterProperty(typeof (AgentGroup), new PropertyInfo<string>("Reporting", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Reporting));
            public static readonly PropertyInfo<bool> ExistsOnMediaServer =
                RegisterProperty(typeof (AgentGroup), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer"));
            /// <summary>
            /// Uses the same FKNode to Pkey join as MediaServerName, but reads the node's
            /// FKNodeType column. The outer field type is int and the linked field type is
            /// NodeTypes.
            /// </summary>
            public static readonly PropertyInfo<NodeTypes> MediaServerType =
                RegisterProperty(typeof(AgentGroup), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType")
                {
                    FieldName = "MediaServerType",
                    FieldType = typeof(int),
                    LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType")
                    {
                        FieldName = "FKNodeType",
                        FieldType = typeof(NodeTypes),
                        SecondaryTableName = "tblEnterpriseConfig_Node",
                        PrimaryJoinFieldName = "FKNode",
                        SecondaryJoinFieldName = "Pkey"
                    }
                });
            /// <summary>
            /// A two-hop chain. FKNode joins tblEnterpriseConfig_Node on Pkey, then that row's
            /// FKNodeType joins tblLookup_NodeType on Pkey, and FKNodeFamily is read from the
            /// lookup row.
            /// </summary>
            public static readonly PropertyInfo<NodeFamilies> MediaServerFamilyType =
                RegisterProperty(typeof(AgentGroup), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType")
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
            public static readonly PropertyInfo<Guid> ID =
                RegisterProperty(typeof (AgentGroup), new PropertyInfo<Guid>("ID", "ID"));
            public static readonly PropertyInfo<string> Name =
                RegisterProperty(typeof (AgentGroup), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name));
            public static readonly PropertyInfo<DateTime> Created =
                RegisterProperty(typeof (AgentGroup),
                                 new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created));

            public static readonly PropertyInfo<DateTime> LastModified
                  = RegisterProperty(typeof(AgentGroup),
                          new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified));

            public static readonly PropertyInfo<string> CreatedBy
                 = RegisterProperty(typeof(AgentGroup),
                         new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy));

            public static readonly PropertyInfo<string> LastModifiedBy
                        = RegisterProperty(typeof(AgentGroup),
                                new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy));
            /// <summary>
            /// A single instance created only so that GetAll can reach
            /// FieldManager.GetRegisteredProperties. It is not a real group.
            /// </summary>
            private static AgentGroup local;
            private static readonly object sync = new object();
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static readonly object lLookupSync = new object();
            private static AgentGroup Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new AgentGroup();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Copies this type's column names onto the generic Entity&lt;AgentGroup&gt; property
            /// infos, so that base-class code using Entity's Name and ID maps to the same columns.
            /// The static constructor calls it.
            /// </summary>
            internal static void Initialize()
            {
                Entity<AgentGroup>.Properties.Name.FieldName = Name.FieldName;
                Entity<AgentGroup>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Gets a value for the information identfied by the PropertyInfo as a string name.
            /// It will throw an exception for an unknown propertyName.
            /// </summary>
            /// <param name="propertyName">Name of the property to retrieve the value</param>
            /// <returns>value for the property</returns>
            /// <exception cref="KeyNotFoundException">Raised if an unknown propertyName is passed in.</exception>
            /// <remarks>Retrieving values by name is a slow operation.  Recommend
            /// using static PropertyInfo fields whenever possible.</remarks>
            public static IPropertyInfo GetBy(string propertyName)
            {
	            return GetAll()[propertyName];
            }

            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The dictionary is built once under lLookupSync and then handed to every caller
                // as the same shared instance. Keys are PropertyInfo.Name, and assignment by
                // indexer means a later registration with a duplicate name replaces an earlier
                // one.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                            mPropInfoLookup[aInfo.Name] = aInfo
                            );
                    }
                }
                return mPropInfoLookup;
            }
        }

		public const string CSVEmployeeReporting = "Employee Reporting";

        /// <summary>
        /// Hides the base member of the same name. MembersTableName returns this value to the base
        /// class.
        /// </summary>
        internal new const string membersTableName = "tblConfig_AgentGroupMembers";
        /// <summary>
        /// Runs once before first use. It fixes the table name and the device type, then calls
        /// Properties.Initialize, which also triggers registration of every Properties field.
        /// </summary>
        static AgentGroup()
        {
            SetTableName("tblConfig_AgentGroup");
            mDeviceType = DeviceTypes.AgentGroup;
            Properties.Initialize();
        }

        #region Constructors and Initialization

        /// <summary>
        /// Used only by Properties.Local. Every constructor subscribes OnPropertyChanged, so the
        /// derived-value updates work whichever way an instance is created.
        /// </summary>
        private AgentGroup()
        {
            PropertyChanged += OnPropertyChanged;
        }

        internal AgentGroup(Guid id) : base(id)
        {
            PropertyChanged += OnPropertyChanged;
        }

        public AgentGroup(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
            PropertyChanged += OnPropertyChanged;
        }

        #endregion

        #region Business Properties

        /// <summary>
        /// Browsable(false) keeps the collection out of designer property grids. The getter simply
        /// returns the base class's member collection.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("")]
        public AgentGroupMemberCollection Members
        {
            get { return base.Members; }
            set { base.Members.Add(value); }
        }

        /// <summary>
        /// New objects start with events enabled. LoadFields overwrites this field directly from
        /// the stored row.
        /// </summary>
        private bool mRealTimeEventsEnabled = true;
        [PropertyMetadata("RealTimeEventsEnabled")]
        public bool RealTimeEventsEnabled
        {
            get { return mRealTimeEventsEnabled; }
            set
            {
                // The value is compared before notifying, so assigning the current value neither
                // marks the object dirty nor reruns its rules. Every setter in this class follows
                // this pattern.
                if (mRealTimeEventsEnabled != value)
                {
                    mRealTimeEventsEnabled = value;
                    PropertyHasChanged("RealTimeEventsEnabled");
                }
            }
        }
        /// <summary>
        /// The PropertyMetadata maps this to the FKSite column. LoadFields fills it through
        /// LoadSiteField rather than through a backing field here.
        /// </summary>
        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId { get; set; }

        /// <summary>
        /// Defaults to true. The column named in the metadata is longer than the property name.
        /// </summary>
        private bool mQueueCallersToGroup = true;
        [PropertyMetadata("QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn")]
        public bool QueueCallersToGroup
        {
            get { return mQueueCallersToGroup; }
            set
            {
                if (mQueueCallersToGroup != value)
                {
                    mQueueCallersToGroup = value;
                    PropertyHasChanged("QueueCallersToGroup");
                }
            }
        }

        private bool mGroupUsesSkills;
        [PropertyMetadata("GroupUsesSkills")]
        public bool GroupUsesSkills
        {
            get { return mGroupUsesSkills; }
            set
            {
                if (mGroupUsesSkills != value)
                {
                    mGroupUsesSkills = value;
                    PropertyHasChanged("GroupUsesSkills");
                }
            }
        }

        /// <summary>
        /// Not stored anywhere; it is the inverse of IsRealTime. For example, when IsRealTime is
        /// true this returns false, and setting it to true writes false into IsRealTime.
        /// DesignerSerializationVisibility.Hidden keeps designers from serialising it.
        /// </summary>
        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RealtimeMonitoringDisabled
        {
            get { return !IsRealTime; }
            set
            {
                if (RealtimeMonitoringDisabled != value)
                {
                    IsRealTime = !value;
                    PropertyHasChanged(cRealtimeMonitoringDisabled);
                }
            }
        }
        /// <summary>
        /// nameof keeps this string in step with the property name. OnPropertyChanged also raises
        /// it whenever IsRealTime changes.
        /// </summary>
        public const string cRealtimeMonitoringDisabled = nameof(RealtimeMonitoringDisabled);

        /// <summary>
        /// The channel flags default to false and are filled by LoadFields. AddBusinessRules makes
        /// a change to any of the other channel flags rerun the rules on IsEnabledForVoice.
        /// </summary>
        private bool mIsEnabledForVoice;
        [PropertyMetadata("IsEnabledForVoice")]
        public bool IsEnabledForVoice
        {
            get { return mIsEnabledForVoice; }
            set
            {
                if (IsEnabledForVoice != value)
                {
                    mIsEnabledForVoice = value;
                    PropertyHasChanged("IsEnabledForVoice");
                }
            }
        }

        private bool mIsEnabledForChat;
        [PropertyMetadata("IsEnabledForChat")]
        public bool IsEnabledForChat
        {
            get { return mIsEnabledForChat; }
            set
            {
                if (IsEnabledForChat != value)
                {
                    mIsEnabledForChat = value;
                    PropertyHasChanged("IsEnabledForChat");
                }
            }
        }

        private bool mIsEnabledForOpenMedia;
        [PropertyMetadata("IsEnabledForOpenMedia")]
        public bool IsEnabledForOpenMedia
        {
            get { return mIsEnabledForOpenMedia; }
            set
            {
                if (IsEnabledForOpenMedia != value)
                {
                    mIsEnabledForOpenMedia = value;
                    PropertyHasChanged("IsEnabledForOpenMedia");
                }
            }
        }
        

        private bool mIsEnabledForEmail;
        [PropertyMetadata("IsEnabledForEmail")]
        public bool IsEnabledForEmail
        {
            get { return mIsEnabledForEmail; }
            set
            {
                if (IsEnabledForEmail != value)
                {
                    mIsEnabledForEmail = value;
                    PropertyHasChanged("IsEnabledForEmail");
                }
            }
        }

        private bool mIsEnabledForSMS;
        [PropertyMetadata("IsEnabledForSMS")]
        public bool IsEnabledForSMS
        {
            get { return mIsEnabledForSMS; }
            set
            {
                if (IsEnabledForSMS != value)
                {
                    mIsEnabledForSMS = value;
                    PropertyHasChanged("IsEnabledForSMS");
                }
            }
        }

        /// <summary>
        /// Has no setter. Each read looks up the name in the media server lookup list by
        /// FailOverMediaServerRefId, which is why that id's setter also raises a change for this
        /// property.
        /// </summary>
        [PropertyMetadata("")]
        public string FailOverMediaServerName
        {
            get { return LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(FailOverMediaServerRefId); }
        }

        /// <summary>
        /// When the primary server is not one for which IsElderix holds, OnPropertyChanged
        /// overwrites this value with Reporting.
        /// </summary>
        private string mDialable;
        [PropertyMetadata("Dialable")]
        public override string Dialable
        {
            get { return mDialable; }
            set
            {
                if (mDialable != value)
                {
                    mDialable = value;
                    PropertyHasChanged("Dialable");
                }
            }
        }

        /// <summary>
        /// True whenever a failover id is set. It does not compare that id with the primary;
        /// CheckPrimaryAndFailover enforces that comparison separately.
        /// </summary>
        public bool IsResilient()
        {
            return FailOverMediaServerRefId != Guid.Empty;
        }

        /// <summary>
        /// LoadFields writes this field directly, so loading a row does not raise change
        /// notifications.
        /// </summary>
        private Guid m_failOverMediaServerRefID = Guid.Empty;

        /// <summary>
        /// The ID of the fail-over media server for the agent group.  This can be the same
        /// server as the MediaServerRefId, but should not be.
        /// </summary>
        [PropertyMetadata("FKFailOver", "FailoverMediaServer")]
        public Guid FailOverMediaServerRefId
        {
            get { return m_failOverMediaServerRefID; }
            set
            {
                if (!m_failOverMediaServerRefID.Equals(value))
                {
                    m_failOverMediaServerRefID = value;
                    PropertyHasChanged("FailOverMediaServerRefId");
                    // A second notification is needed because FailOverMediaServerName is derived
                    // from this id.
                    PropertyHasChanged("FailOverMediaServerName");
                }
            }
        }

        #endregion

        #region Overridden Base Class Methods

        /// <summary>
        /// mCsvEmployeeMembers holds employees already resolved during a CSV import.
        /// mCsvEmpsByReporting holds reporting numbers to be resolved later, when member collection
        /// is suspended.
        /// </summary>
        private EmployeeCollection mCsvEmployeeMembers = new EmployeeCollection();
        private List<String> mCsvEmpsByReporting = new List<String>();

        public override DeviceTypes DeviceType
        {
            get { return DeviceTypes.AgentGroup; }
        }

        /// <summary>
        /// The identity combines the table name, a "Dialable" key/value pair, the group ID and the
        /// primary server id.
        /// </summary>
        public override MediaEntityID MediaEntityID()
        {
            return new MediaEntityID(TableName, new KeyValuePair<string, string>("Dialable", Dialable), ID, MediaServerRefId);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Caches the server object for GetFailOverMediaServer. For example, if the id is now X but
        /// the cache holds server Y, the server is fetched again by X. An empty id clears the cache
        /// and returns null.
        /// </summary>
        MediaServerBase m_failOverMediaServer;
        public MediaServerBase GetFailOverMediaServer()
        {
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
        /// Maps a node type to the channel flag that serves it. Every voice platform listed returns
        /// IsEnabledForVoice, each messaging type returns its own flag, and any type not listed
        /// returns false. SupportedMediaServerTypes uses the same pairs in reverse.
        /// </summary>
        public bool IsEnabledFor(NodeTypes aNodeType)
        {
            switch (aNodeType)
            {
                case NodeTypes.CiscoUCCE:
                case NodeTypes.CiscoUCCS:
                case NodeTypes.Finesse:
                case NodeTypes.InteractionCenter:
                case NodeTypes.ElderixMicollab:
                case NodeTypes.VvbCallMessaging:
                case NodeTypes.MiVoiceBusiness:
                case NodeTypes.MiContactCenter:
                case NodeTypes.VccPlatform:
                    return IsEnabledForVoice;
                case NodeTypes.EmailMessaging:
                    return IsEnabledForEmail;
                case NodeTypes.VvbChatMessaging:
                    return IsEnabledForChat;
                case NodeTypes.CumConnectVoicemail:
                    return IsEnabledForOpenMedia;
                case NodeTypes.VvbVoiceMessaging:
                    return IsEnabledForSMS;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Compares by reference. The cache is set before the id, so a later GetFailOverMediaServer
        /// finds matching ids and does not fetch again. Passing null sets the id to Guid.Empty, and
        /// the id setter raises both change notifications.
        /// </summary>
        public void SetFailOverMediaServer(MediaServerBase value)
        {
            if (!ReferenceEquals(m_failOverMediaServer, value))
            {
                m_failOverMediaServer = value;
                FailOverMediaServerRefId = m_failOverMediaServer == null ? Guid.Empty : m_failOverMediaServer.ID;
            }
        }

	    /// <summary>
	    /// Sets the collection filter to this group's members (false here, true for the non-member
	    /// loaders) before the base class loads the requested page.
	    /// </summary>
	    public override void LoadMembers(int aPageIndex, int aPageSize)
	    {
		    Members.Where(this, false);
		    base.LoadMembers(aPageIndex, aPageSize);
	    }

	    /// <summary>
	    /// Clears any earlier filter before applying WhereAll. It passes -1 for both page
	    /// arguments, as every loader here named All or Potential does.
	    /// </summary>
	    public void LoadAllMembers()
	    {
		    Members.ClearWhere();
			Members.WhereAll(this, false);
		    base.LoadMembers(-1, -1);
	    }

	    public override void LoadNonMembers(int aPageIndex, int aPageSize)
	    {
		    NonMembers.Where(this, true);
		    base.LoadNonMembers(aPageIndex, aPageSize);
	    }

	    public void LoadPotentialNonMembers()
	    {
		    NonMembers.WherePotential(this, true);
		    base.LoadNonMembers(-1, -1);
	    }

	    public void LoadPotentialNonMembers(int aPageIndex, int aPageSize)
	    {
		    NonMembers.WherePotential(this, true);
		    base.LoadNonMembers(aPageIndex, aPageSize);
	    }

		public void LoadAllNonMembers()
	    {
		    NonMembers.WhereAll(this, true);
		    base.LoadNonMembers(-1, -1);
	    }

		/// <summary>
		/// Restores the standard membership filter before the base after-save step, since
		/// LoadAllMembers may have replaced it with WhereAll.
		/// </summary>
		public override void OnAfterSave(AgentGroup updatedItem)
		{
		    Members.Where(this, false);
			base.OnAfterSave(updatedItem);
		}
                
        #endregion

		#region Imports

		/// <summary>
	    /// Employees collected for this group during a CSV import. When member collection
	    /// is suspended until after save, the employees are loaded by their reporting numbers.
		/// </summary>
		public EmployeeCollection CSVEmployeeMembers
	    {
		    get
		    {
			    // The import setting chooses the source. When suspended, every read runs a new
			    // query for employees whose Reporting is in the collected numbers, so the result
			    // reflects the database at read time, and any employees held in
			    // mCsvEmployeeMembers are not returned.
			    if (!jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.ImportCSVSuspendMemberCollectionToPostSave)
			    {
				    return mCsvEmployeeMembers;
			    }
			    return new EmployeeCollection().WhereIn(Employee.Properties.Reporting, mCsvEmpsByReporting.ToList()).Load();
		    }
		}

		/// <summary>
		/// Adds an employee collected during a CSV import. When no employee is given,
		/// the reporting number is remembered instead.
		/// </summary>
		/// <param name="importMember"></param>
		/// <param name="reporting"></param>
		public void AddCSVEmployee(Employee importMember, string reporting)
	    {
		    // Employees are de-duplicated by ID. With no employee, the reporting number is
		    // de-duplicated by exact string match instead, so adding "123" twice keeps one entry.
		    if (importMember != null)
		    {
			// Both collections are recreated here if null, so they stay usable even if they have
			// been cleared to null elsewhere.
			if (mCsvEmployeeMembers == null)
			{
				mCsvEmployeeMembers = new EmployeeCollection();
			}
		    if (mCsvEmployeeMembers.FirstOrDefault(emp => emp.ID == importMember.ID) == null)
		    {
			    mCsvEmployeeMembers.Add(importMember);
		    }
		    }
		    else
		    {
			    if (mCsvEmpsByReporting == null)
			    {
				    mCsvEmpsByReporting = new List<string>();
			    }
			    if (!mCsvEmpsByReporting.Contains(reporting))
			    {
				    mCsvEmpsByReporting.Add(reporting);
			    }
		    }
		}

		#endregion
        #region Protected Members
        protected override string MembersTableName
        {
            get { return membersTableName; }
        }

        /// <summary>
        /// The members table links FKAgent (the agent) to FKAgentGroup (this group). The base class
        /// uses these names for member queries.
        /// </summary>
        protected override string ChildIdField
        {
            get { return "FKAgent"; }
        }

        protected override string ParentIdField
        {
            get { return "FKAgentGroup"; }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// DisableRealTimeControls is registered without a property and checks aArgs.PropertyName
        /// itself. The other two rules govern only Dialable and MediaServerRefId.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();
            AddCanWriteRule(DisableRealTimeControls);
            AddCanWriteRule(Properties.Dialable, EnableDialable);
			AddCanWriteRule(Properties.MediaServerRefId, EnableMediaServerPicker);
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The third argument is the Csla rule priority, and lower numbers run first, so the
            // pattern check at 2 runs before the length check at 3.
            ValidationRules.AddRule(CheckReportingNumber, new RuleArgs("Reporting", RuleSeverity.Error), 2);
			// The MaxLength of 3 takes effect only on Elderix servers, because
			// CheckReportingNumberLength passes every other server before the length check runs.
			ValidationRules.AddRule(CheckReportingNumberLength, new DecoratedRuleArgs("Reporting", RuleSeverity.Error, new Dictionary<string, object>(){{ "MaxLength", 3 }}) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorReportingNumber2to3Digits, ErrorMessageCode = "reporting_number_length_must_be 2_or_3_chars" }, 3);
            // The media-type rule is attached to IsEnabledForVoice. The dependent properties that
            // follow make a change to chat, email, open media or SMS rerun it.
            ValidationRules.AddRule(CheckMediaTypeSelection, new RuleArgs(Properties.IsEnabledForVoice.Name, RuleSeverity.Error), 4);
            ValidationRules.AddDependentProperty(Properties.IsEnabledForChat, Properties.IsEnabledForVoice);
            ValidationRules.AddDependentProperty(Properties.IsEnabledForEmail, Properties.IsEnabledForVoice);
			ValidationRules.AddDependentProperty(Properties.IsEnabledForOpenMedia, Properties.IsEnabledForVoice);

            ValidationRules.AddDependentProperty(Properties.IsEnabledForSMS, Properties.IsEnabledForVoice);
            // The true argument makes the dependency two-way. A change to voice reruns
            // CheckIsEnabledForVoice on MediaServerRefId, and a change to the server reruns the
            // voice rules.
            ValidationRules.AddDependentProperty(Properties.IsEnabledForVoice, Properties.MediaServerRefId, true);
            ValidationRules.AddRule(CheckDialable, new RuleArgs("Dialable", RuleSeverity.Error), 6);
            ValidationRules.AddRule(CheckIsEnabledForVoice, new RuleArgs(Properties.MediaServerRefId.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorRequireOnboardMediaServer) { ErrorMessageCode = "media_server_required" }, 7);
            ValidationRules.AddRule(CheckPrimaryAndFailover, new RuleArgs(Properties.FailOverMediaServerRefId, RuleSeverity.Error) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorFailoverMatchingPrimary, ErrorMessageCode = "failover_media_server_cannot_match_primary" }, 7);
            // Changing the primary server reruns CheckPrimaryAndFailover, which is attached to the
            // failover id.
            ValidationRules.AddDependentProperty(Properties.MediaServerRefId, Properties.FailOverMediaServerRefId);
            // Warning severity reports the problem without making the object invalid in Csla. The
            // same holds for the empty-group rule that follows.
            ValidationRules.AddRule(CheckRealTimeEventsEnabled<AgentGroup>, new RuleArgs("RealTimeEventsEnabled", RuleSeverity.Warning) { RuleIdentifier = "Enable Agent Group Events" }, 8);
            ValidationRules.AddRule(CheckRemovingLastMember, new RuleArgs(Properties.Members.Name, RuleSeverity.Warning, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorEmptyAgentGroup) { ErrorMessageCode = "group_must_contain_at_least_1_agent" }, 9);
            ValidationRules.AddRule(CheckAGSkillsForBusinessReporterLicense, new RuleArgs(AgentGroup.Properties.GroupUsesSkills.Name, RuleSeverity.Error) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorAgentGroupNotLicensedForSkills, ErrorMessageCode = "agent_group_not_licensed_for_skills" }, 10);
        }

        /// <summary>
        /// Parameters are cleared first so that a reused command does not carry values from an
        /// earlier member.
        /// </summary>
        protected override void SetupDeleteItemCommand(IDbCommand aCommand, AgentGroupMember aDeletedItem)
        {
            aCommand.CommandText = "proc_Config_AgentGroup_RemoveMember";
            aCommand.CommandType = CommandType.StoredProcedure;
            aCommand.Parameters.Clear();
            mDbWrapper.AddParamWithValue(aCommand, "@Group", ID);
            mDbWrapper.AddParamWithValue(aCommand, "@Member", aDeletedItem.ID);
        }

        /// <summary>
        /// The audit values come from the group itself, not from the member. A null CreatedBy is
        /// sent as an empty string, while LastModifiedBy is sent as it stands.
        /// </summary>
        protected override void SetupAddedMemberCommand(IDbCommand aCommand, AgentGroupMember aMember)
        {
            aCommand.CommandText = "proc_Config_AgentGroupMember_InsertUpdate";
            aCommand.CommandType = CommandType.StoredProcedure;
            aCommand.Parameters.Clear();
            mDbWrapper.AddParamWithValue(aCommand, AgentGroupMember.Properties.AgentGroupRefID, ID);
            mDbWrapper.AddParamWithValue(aCommand, AgentGroupMember.Properties.AgentRefID, aMember.ID);
            mDbWrapper.AddParamWithValue(aCommand, AgentGroupMember.Properties.SkillLevel, aMember.SkillLevel);
            mDbWrapper.AddParamWithValue(aCommand, AgentGroupMember.Properties.Presence, aMember.Presence);
            mDbWrapper.AddParamWithValue(aCommand, AgentGroupMember.Properties.Created, Created);
            mDbWrapper.AddParamWithValue(aCommand, AgentGroupMember.Properties.CreatedBy, CreatedBy ?? string.Empty);
            mDbWrapper.AddParamWithValue(aCommand, AgentGroupMember.Properties.LastModified, LastModified);
            mDbWrapper.AddParamWithValue(aCommand, AgentGroupMember.Properties.LastModifiedBy, LastModifiedBy);
        }

        /// <summary>
        /// The second value joins the primary server id and Reporting with a pipe. For example,
        /// Reporting "123" gives the server's Guid text, then "|123".
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new[] { TableName, MediaServerRefId + "|" + Reporting };
        }

        /// <summary>
        /// The base class loads the shared fields first. The backing fields are then written
        /// directly, so no change notifications or rules fire during a load.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);
            mDialable = aQueryResult.GetField<string>(Properties.Dialable);
            mQueueCallersToGroup = aQueryResult.GetField<bool>(Properties.QueueCallersToGroup);
            mGroupUsesSkills = aQueryResult.GetField<bool>(Properties.GroupUsesSkills);
            mRealTimeEventsEnabled = aQueryResult.GetField<bool>(Properties.RealTimeEventsEnabled);
            m_failOverMediaServerRefID = aQueryResult.GetField<Guid>(Properties.FailOverMediaServerRefId);
            mIsEnabledForVoice = aQueryResult.GetField<bool>(Properties.IsEnabledForVoice);
            mIsEnabledForChat = aQueryResult.GetField<bool>(Properties.IsEnabledForChat);
			mIsEnabledForOpenMedia = aQueryResult.GetField<bool>(Properties.IsEnabledForOpenMedia);
			
            mIsEnabledForEmail = aQueryResult.GetField<bool>(Properties.IsEnabledForEmail);
            mIsEnabledForSMS = aQueryResult.GetField<bool>(Properties.IsEnabledForSMS);
            LoadSiteField(aQueryResult);
        }

        /// <summary>
        /// Mirrors LoadFields: each column loaded there is written here, and AddRedundantParams
        /// runs last.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            base.AdditionalParams(aParams);
            AddParamTo(aParams, Properties.Dialable, Dialable);
            AddParamTo(aParams, Properties.QueueCallersToGroup, QueueCallersToGroup);
            AddParamTo(aParams, Properties.GroupUsesSkills, GroupUsesSkills);
            AddParamTo(aParams, Properties.RealTimeEventsEnabled, RealTimeEventsEnabled);
            AddParamTo(aParams, Properties.FailOverMediaServerRefId, FailOverMediaServerRefId);
            AddParamTo(aParams, Properties.IsEnabledForVoice, IsEnabledForVoice);
            AddParamTo(aParams, Properties.IsEnabledForChat, IsEnabledForChat);
			AddParamTo(aParams, Properties.IsEnabledForEmail, IsEnabledForEmail);
			AddParamTo(aParams, Properties.IsEnabledForOpenMedia, IsEnabledForOpenMedia);

            AddParamTo(aParams, Properties.IsEnabledForSMS, IsEnabledForSMS);
            AddRedundantParams(aParams);
        }

        protected override Type GetMemberType()
        {
            return typeof (AgentGroupMember);
        }

        /// <summary>
        /// The constraint stores the media server's name rather than its id, and an empty string
        /// when the lookup finds no server.
        /// </summary>
        protected override void AdditionalConstraintValues(System.Collections.IDictionary constraints)
        {
            var mediaServer = GetMediaServerLookupValue();
            constraints[Properties.MediaServerRefId.FieldName] = mediaServer == null ? "" : mediaServer.Name;
        }

        /// <summary>
        /// Fails only when removal is not allowed, at least one member was removed, and the total
        /// member record count is zero. For example, an existing group on a non-multimedia server
        /// whose last agent was removed gets the warning.
        /// </summary>
        private static bool CheckRemovingLastMember(AgentGroup aAgentGroup, RuleArgs aArgs)
        {
            var pagingHelper = aAgentGroup.PagingStateHelper;
            return AllowedToRemoveLastMemberFrom(aAgentGroup) ||
                   pagingHelper.MembersRemoved.Count <= 0 ||
                   pagingHelper.TotalNumberOfMemberRecords(aAgentGroup) != 0;
        }

        /// <summary>
        /// Removing the last member is allowed for unsaved groups and for groups whose server
        /// MediaSyncUtil.IsMultiMedia accepts.
        /// </summary>
        private static bool AllowedToRemoveLastMemberFrom(AgentGroup aAgentGroup)
        {
            return aAgentGroup.IsNew || MediaSyncUtil.IsMultiMedia(aAgentGroup.GetMediaServerLookupValue());
        }

        /// <summary>
        /// Keeps derived values current. A change to IsRealTime re-announces
        /// RealtimeMonitoringDisabled, and a change to Reporting or the primary server may copy
        /// Reporting into Dialable.
        /// </summary>
        private void OnPropertyChanged(object aSender, PropertyChangedEventArgs aArgs)
        {
            if (aArgs.PropertyName == Properties.IsRealTime.Name)
            {
                PropertyHasChanged(cRealtimeMonitoringDisabled);
            }
            else if (aArgs.PropertyName == Properties.Reporting.Name ||
                     aArgs.PropertyName == Properties.MediaServerRefId.Name)
            {
                var server =
                    LookupManagerEx.GetMediaServerBaseLookupList().FirstOrDefault(aItem => aItem.ID.Equals(MediaServerRefId));
                if (!MediaSyncUtil.IsElderix(server))
                {
                    // Dialable mirrors Reporting whenever Reporting or the primary server changes,
                    // unless the primary server is Elderix. On Elderix the two numbers are kept
                    // separately and are validated by different rules (CheckDialable and
                    // CheckReportingNumber). Here the server is found in the lookup list, so an
                    // unknown or empty id gives null, and the IsElderix result for null decides the
                    // outcome.
                    Dialable = Reporting;
                }
            }
        }

        /// <summary>
        /// Warns only when the group exists on its media server, is active, and has real-time
        /// events turned off. The description and code are set only on that failing path.
        /// </summary>
        private static bool CheckRealTimeEventsEnabled<T>(T aTarget, RuleArgs aArgs) where T : AgentGroup
        {
            if (aTarget.ExistsOnMediaServer && aTarget.IsActive && !aTarget.RealTimeEventsEnabled)
            {
                aArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.WarningGroupRealTimeEventsNo;
                aArgs.ErrorMessageCode = "realtime_events_disabled";
                return false;
            }
            return true;
        }

        private static bool CheckReportingNumberLength(IMediaEntity aEntity, RuleArgs aArgs)
        {
            return !MediaSyncUtil.IsElderix(aEntity.GetMediaServerLookupValue()) || Util.CommonRules.StringMaxLength(aEntity, aArgs);
        }

        private static bool CheckReportingNumber(IMediaEntity aEntity, RuleArgs aArgs)
        {
            var isElderix = MediaSyncUtil.IsElderix(aEntity.GetMediaServerLookupValue());
            if (isElderix)
            {
                aArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorAgentGroupReporting;
                aArgs.ErrorMessageCode = "reporting_number_can_contain_2_or_3_digits";
                // Matches two digits with an optional third. "12" and "123" pass, while "1",
                // "1234" and "1a" fail.
                const string expression = @"^(?:\d{2}\d?)$";
                return Util.CommonRules.RegExMatch(aEntity, new Util.CommonRules.RegExRuleArgs(
                                                           aArgs.PropertyName,
                                                           expression, RuleSeverity.Error));
            }

            // Every non-Elderix server, including one with no server set, uses the 1 to 7 digit
            // dialable rule instead.
            aArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorReportingNumber7Digits;
            aArgs.ErrorMessageCode = "reporting_number_can_contain_1_to_7_digits";
            return Util.CommonRules.RegExMatch(aEntity, Util.CommonRules.DialableValidator(aArgs.PropertyName, new Util.Range(1, 7)));
        }

        /// <summary>
        /// On servers that IsElderix accepts, the IsCallator result chooses the message, but both
        /// branches use the same 1 to 7 digit validator. Other servers always pass here, because
        /// their Dialable is copied from Reporting, which has its own rule.
        /// </summary>
        private static bool CheckDialable(AgentGroup aGroup, RuleArgs aArgs)
        {
            if (MediaSyncUtil.IsElderix(aGroup.GetMediaServerLookupValue()))
            {
                if (MediaSyncUtil.IsCallator(aGroup.GetMediaServerLookupValue()))
                {
                    aArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorAgentGroupID;
                    aArgs.ErrorMessageCode = "agent_group_id_can_contain_1_to_7_digits";
                }
                else
                {
                    aArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorSkillGroupID7Digits1;
                    aArgs.ErrorMessageCode = "skill_group_id_can_contain_1_to_7_digits";
                }
                return Util.CommonRules.RegExMatch(aGroup, Util.CommonRules.DialableValidator(aArgs.PropertyName, new Util.Range(1, 7)));
            }
            return true;
        }

        private static bool CheckIsEnabledForVoice(AgentGroup aGroup, RuleArgs aArgs)
        {
            // A primary media server is required only when all three of these hold: the group is
            // active, voice is enabled, and the licence includes Elderix CC. If any one of them is
            // false, an empty MediaServerRefId passes.
            return !aGroup.IsActive || !aGroup.IsEnabledForVoice || !LicenseTracker.Get().GetLicenseInformation().IsLicensedForElderixCC || aGroup.MediaServerRefId != Guid.Empty;
        }

        /// <summary>
        /// Dialable is editable only when voice is on and the group is unsaved or not yet present
        /// on its media server. For example, a saved group that exists on the server with voice on
        /// is read-only.
        /// </summary>
        private static bool EnableDialable(AgentGroup aAgentGroup, RuleArgs aArgs)
        {
            return (aAgentGroup.IsNew || !aAgentGroup.ExistsOnMediaServer) && aAgentGroup.IsEnabledForVoice;
        }

        /// <summary>
        /// Reads ChangedProperties from this instance and compares upper-case property names. An
        /// inactive group is never editable and a new active group always is. An existing group
        /// with a server is editable only after its server or voice flag has changed; one with no
        /// server needs voice and the Elderix CC licence.
        /// </summary>
        private bool EnableMediaServerPicker(AgentGroup aAgentGroup, RuleArgs aArgs)
        {
            if (!aAgentGroup.IsActive)
            {
                return false;
            }
            if (aAgentGroup.IsNew)
            {
                return true;
            }
            if (aAgentGroup.MediaServerRefId != Guid.Empty)
            {
                return ChangedProperties.Contains(Properties.MediaServerRefId.Name.ToUpper()) ||
                       ChangedProperties.Contains(Properties.IsEnabledForVoice.Name.ToUpper());
            }
            return aAgentGroup.IsEnabledForVoice && LicenseTracker.Get().GetLicenseInformation().IsLicensedForElderixCC;
        }

        /// <summary>
        /// Name is always writable. An existing group whose server is found is writable only when
        /// that server is historical, and new groups, or groups whose server is not found, are
        /// writable.
        /// </summary>
        private static bool DisableRealTimeControls(AgentGroup aAgentGroup, RuleArgs aArgs)
        {
            if (aArgs.PropertyName == "Name")
            {
                return true;
            }
            if (!aAgentGroup.IsNew)
            {
                var mediaServer = aAgentGroup.GetMediaServerLookupValue();
                if (mediaServer != null)
                {
                    return !mediaServer.IsHistorical;
                }
            }
            return true;
        }

        /// <summary>
        /// Fails only for an active group whose primary and failover ids are both set and equal.
        /// </summary>
        private static bool CheckPrimaryAndFailover(AgentGroup aAgentGroup, RuleArgs aArgs)
        {
            if (!aAgentGroup.IsActive)
            {
                return true;
            }
            return (aAgentGroup.FailOverMediaServerRefId == Guid.Empty ||
                    aAgentGroup.MediaServerRefId == Guid.Empty ||
                    aAgentGroup.FailOverMediaServerRefId != aAgentGroup.MediaServerRefId);
        }

        private static bool CheckMediaTypeSelection(AgentGroup aAgentGroup, RuleArgs aArgs)
        {
            //If the agent group is active, at least one media type must be selected
            if (!aAgentGroup.IsActive)
            {
                return true;
            }
            // The description and code are set before the result is known. They only matter when
            // no channel flag is set.
            aArgs.Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorMandatoryMediaTypeSelection;
            aArgs.ErrorMessageCode = "media_type_must_be_selected";
            return aAgentGroup.IsEnabledForVoice || aAgentGroup.IsEnabledForChat || aAgentGroup.IsEnabledForEmail || aAgentGroup.IsEnabledForOpenMedia || aAgentGroup.IsEnabledForSMS;
        }

        /// <summary>
        /// Fails only when the licence is Business Reporter and/or Call Accounting only and the
        /// group uses skills.
        /// </summary>
        private static bool CheckAGSkillsForBusinessReporterLicense(AgentGroup ag, RuleArgs args)
        {
            return !LicenseTracker.Get().GetLicenseInformation().IsBusinessReporterAndOrCallAccountingOnly || !(ag.GroupUsesSkills);
        }

        #endregion

        #region Media Services Access Support - Added with v10.2.0.1

        /// <summary>
        /// Adds node types in a fixed order: email, chat, SMS, open media, then voice. For voice it
        /// adds the primary server's own type, found by MediaServerRefId through
        /// MediaServerBase.GetByID.
        /// </summary>
        public List<NodeTypes> SupportedMediaServerTypes()
	    {
		    var nodeTypes = new List<NodeTypes>();
		    
			if (IsEnabledForEmail)
                nodeTypes.Add(NodeTypes.EmailMessaging);
            if (IsEnabledForChat)
                nodeTypes.Add(NodeTypes.VvbChatMessaging);
            if (IsEnabledForSMS)
                nodeTypes.Add(NodeTypes.VvbVoiceMessaging);
            if (IsEnabledForOpenMedia)
                nodeTypes.Add(NodeTypes.CumConnectVoicemail);
		    if (IsEnabledForVoice)
			    nodeTypes.Add(MediaServerBase.GetByID(MediaServerRefId).MediaServerType);
		    
		    return nodeTypes;
	    }

        /// <summary>
        /// For each enabled non-voice channel, takes the first server of the matching family; email
        /// and chat skip historical servers, while the SMS and open media searches do not filter on
        /// IsHistorical. For voice, it adds every matching non-historical server.
        /// </summary>
        public List<Guid> MediaServerIds()
	    {
		    var list = new List<Guid>();

		    var msList = LookUpManager.MediaServersAll;

		    MediaServerBase ms = null;

		    if (IsEnabledForEmail)
			{
				 ms = msList.FirstOrDefault(m => m.MediaServerFamilyType == NodeFamilies.Messaging && m.IsHistorical == false);
				if (ms != null) list.Add(ms.ID);
			}
			if (IsEnabledForChat)
            {
				 ms = msList.FirstOrDefault(m => m.MediaServerFamilyType == NodeFamilies.ChatMessaging && m.IsHistorical == false);
				if (ms != null) list.Add(ms.ID);
			}
            if (IsEnabledForSMS)
            {
				 ms = msList.FirstOrDefault(m => m.MediaServerFamilyType == NodeFamilies.SmsMessaging);
				if (ms != null) list.Add(ms.ID);
			}
            if (IsEnabledForOpenMedia)
            {
                 ms = msList.FirstOrDefault(m => m.MediaServerFamilyType == NodeFamilies.OpenMediaMessaging);
				 if (ms != null) list.Add(ms.ID);
            }
		    if (IsEnabledForVoice)
		    {
                // With the SIPCC licence only servers of type VccPlatform count; otherwise every
                // server in the ContactCenter family does.
                if (LicenseTracker.Get().GetLicenseInformation().IsLicensedForSIPCC)
                {
                    var sips = msList.Where(m => m.MediaServerType == NodeTypes.VccPlatform && !m.IsHistorical).Select(m => m.ID).ToList();
                    list.AddRange(sips);
                }
                else
                {
                    var sips = msList.Where(m => m.MediaServerFamilyType == NodeFamilies.ContactCenter && !m.IsHistorical).Select(m => m.ID).ToList();
                    list.AddRange(sips);
                }
		    }

            return list;
	    }
	    
	    #endregion
    }
}
