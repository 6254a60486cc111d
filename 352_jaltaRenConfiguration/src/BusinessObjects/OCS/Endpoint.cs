/*
 * Holds a configured endpoint row from tblEnterpriseConfig_Endpoint and a collection that queries
 * such rows. Validation and the pre-save hook both find the owning media server through
 * GetMediaServer. That server's type decides whether Sip or LineUri is checked, and for a
 * TeamsCalling server Sip is rebuilt from LineUri before saving. LoadFields and AdditionalParams
 * move the three endpoint columns between the query layer and the backing fields. The nested
 * Properties class registers column metadata, and the static constructor calls its Initialize
 * before anything else runs. EndpointCollection carries its unique-results flag into every
 * criteria it creates or clones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.BusinessObjects.Util;

using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;


using IQueryResult = jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult;
using NodeTypes = jaltaRen.Lookup.NodeTypes;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;
using Util = jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace jaltaRen.Configuration.BusinessObjects.OCS
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

    [Serializable]
    public class Endpoint : Entity<Endpoint>, IMediaEntity
    {
        #region BusinessRules

        /// <summary>
        /// Backing field for LineUri, which Dialable and Reporting also read and write, and which
        /// MediaEntityID uses as its key text.
        /// </summary>
        private string mLineUri;

        /// <summary>
        /// Server supplied through SetMediaServer. NotUndoable keeps it out of CSLA undo snapshots,
        /// and GetMediaServer uses it only while its ID equals MediaServerRefId.
        /// </summary>
        [NotUndoable]
        private IMediaServer mMediaServer;
        /// <summary>
        /// Backing field for the FKNode column. MediaServerRefId reads and writes this same value.
        /// </summary>
        private Guid mNodeRefId;
        private string mSipAddress;

        /// <summary>
        /// All three rules are added at priority 1. The Sip and LineUri rules pass or fail
        /// depending on the type of the resolved media server.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<Endpoint, RuleArgs>(Util.CommonRules.StringRequired, new RuleArgs(Properties.Name, RuleSeverity.Error), 1);
            ValidationRules.AddRule<Endpoint, RuleArgs>(CheckSipAddress, new RuleArgs(Properties.Sip, RuleSeverity.Error), 1);
            ValidationRules.AddRule<Endpoint, RuleArgs>(CheckLineUri, new RuleArgs(Properties.LineUri, RuleSeverity.Error), 1);
        }

        /// <summary>
        /// Passes when no server is resolved or when the server is TeamsCalling, because
        /// OnBeforeSave derives Sip from LineUri in that case. Any other server type requires Sip
        /// to match the SipAddressOrEmptySip pattern.
        /// </summary>
        private static bool CheckSipAddress(Endpoint aEntity, RuleArgs args)
        {
            IMediaServer lMediaServer = aEntity.GetMediaServer();
            if (lMediaServer == null)
            {
                return true;
            }
            if (lMediaServer.MediaServerType == NodeTypes.TeamsCalling)
            {
                return true;
            }
            return Util.CommonRules.RegExMatch(aEntity, new Util.CommonRules.RegExRuleArgs(Endpoint.Properties.Sip.Name, Util.CommonRules.RegExPatterns.SipAddressOrEmptySip));
        }

        /// <summary>
        /// Mirrors CheckSipAddress with the condition reversed: only a TeamsCalling server causes
        /// LineUri to be checked.
        /// </summary>
        private static bool CheckLineUri(Endpoint entity, RuleArgs args)
        {
            IMediaServer lMediaServer = entity.GetMediaServer();
            if (lMediaServer == null)
            {
                return true;
            }
            if (lMediaServer.MediaServerType != NodeTypes.TeamsCalling)
            {
                return true;
            }
            // Either pattern is enough. The second match runs only if the first one fails.
            return Util.CommonRules.RegExMatch(entity, new Util.CommonRules.RegExRuleArgs(Endpoint.Properties.LineUri.Name, Util.CommonRules.RegExPatterns.E164DialableNumberOrEmpty))
                || Util.CommonRules.RegExMatch(entity, new Util.CommonRules.RegExRuleArgs(Endpoint.Properties.LineUri.Name, Util.CommonRules.RegExPatterns.LineUriOrEmpty));
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Runs once per type before first use. It copies this entity's column names into the
        /// generic base properties and records the table name.
        /// </summary>
        static Endpoint()
        {
            Endpoint.Properties.Initialize();
            SetTableName("tblEnterpriseConfig_Endpoint");
        }

        /// <summary>
        /// Used by Properties.Local, which only needs an instance to reach its FieldManager.
        /// </summary>
        private Endpoint() { }

        public Endpoint(IQueryResult aQueryResult, bool aIsChild) : base(aQueryResult, aIsChild) { }
        #endregion

        #region Properties
        [PropertyMetadata("FKNode")]
        public Guid NodeRefID
        {
            get { return mNodeRefId; }
            // Changing this value changes the server that GetMediaServer resolves, and with it
            // which of the Sip and LineUri rules applies.
            set { SetPropertyValue<Guid>(ref mNodeRefId, value, Properties.NodeRefID); }
        }

        [PropertyMetadata("Sip")]
        public string Sip
        {
            get { return mSipAddress; }
            set { SetPropertyValue<string>(ref mSipAddress, value, Properties.Sip); }
        }

        [PropertyMetadata("LineUri")]
        public string LineUri
        {
            get { return mLineUri; }
            set { SetPropertyValue<string>(ref mLineUri, value, Properties.LineUri); }
        }

        private string mForeignEntityRefID;
        /// <summary>The ID, as text, of the employee this endpoint stands for (empty for none).</summary>
        public string ForeignEntityRefID
        {
            get { return mForeignEntityRefID; }
            set { SetPropertyValue(ref mForeignEntityRefID, value, nameof(ForeignEntityRefID)); }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Returns the injected server if its ID matches MediaServerRefId, with no lookup.
        /// Otherwise it indexes LookUpManager.MediaServersAll by MediaServerRefId. For example,
        /// after SetMediaServer(s) with s.ID equal to NodeRefID, s is returned. If NodeRefID then
        /// changes, s is ignored and the lookup uses the new ID.
        /// </summary>
        public IMediaServer GetMediaServer()
        {
            IMediaServer lMediaServer;
            if (mMediaServer != null && MediaServerRefId == mMediaServer.ID)
            {
                lMediaServer = mMediaServer;
            }
            else
            {
                lMediaServer = LookUpManager.MediaServersAll[MediaServerRefId];
            }
            return lMediaServer;
        }

        /// <summary>
        /// For a TeamsCalling server, Sip is overwritten before the base save logic runs, so the
        /// base sees the derived value. For example, LineUri "+15550100" gives Sip "sip:+15550100".
        /// For other servers, or when no server is found, Sip is left as it is.
        /// </summary>
        public override void OnBeforeSave()
        {
            IMediaServer lMediaServer = GetMediaServer();
            if (lMediaServer != null)
            {
                if (lMediaServer.MediaServerType == NodeTypes.TeamsCalling)
                {
                    Sip = string.Format("sip:{0}", LineUri);
                }
            }
            base.OnBeforeSave();
        }

        #endregion

        #region Reusable DataPortal Methods
        /// <summary>
        /// Supplies no constraint values, unlike RecordedAnnouncement, which returns its table name
        /// and Name.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return null;
        }

        /// <summary>
        /// Writes the backing fields directly rather than through SetPropertyValue, so no
        /// property-change handling runs while loading. Only the three endpoint-specific columns
        /// are read here.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            mNodeRefId = aQueryResult.GetField<Guid>(Endpoint.Properties.NodeRefID);
            mSipAddress = aQueryResult.GetField<string>(Endpoint.Properties.Sip);
            mLineUri = aQueryResult.GetField<string>(Endpoint.Properties.LineUri);
        }

        /// <summary>
        /// Sends the same three columns that LoadFields reads. Sip is taken at the moment this
        /// runs, so a TeamsCalling value reflects whatever OnBeforeSave last wrote.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Endpoint.Properties.NodeRefID, NodeRefID);
            AddParamTo(aParams, Endpoint.Properties.Sip, Sip);
            AddParamTo(aParams, Endpoint.Properties.LineUri, LineUri);
        }

        #endregion

        #region IMediaEntity Members

        /// <summary>
        /// Exposes NodeRefID under the IMediaEntity name. Setting it goes through the NodeRefID
        /// setter.
        /// </summary>
        public Guid MediaServerRefId
        {
            get
            {
                return NodeRefID;
            }
            set
            {
                NodeRefID = value;
            }
        }

        /// <summary>
        /// Always true. The setter discards its value.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always true. The setter discards its value.
        /// </summary>
        public bool IsRealTime
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always true. The setter discards its value.
        /// </summary>
        public bool ExistsOnMediaServer
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public DeviceTypes DeviceType
        {
            get
            {
                return DeviceTypes.Endpoint;
            }
        }

		/// <summary>
		/// Alias for LineUri. Writing it goes through LineUri's SetPropertyValue.
		/// </summary>
		public string Dialable
		{
			get
			{
				return LineUri;
			}
			set
			{
				LineUri = value;
			}
		}

		/// <summary>
		/// Built from the table name, the pair ("EndPoint", LineUri), the entity ID and the media
		/// server reference. An empty or changed LineUri changes the resulting identifier.
		/// </summary>
		public MediaEntityID MediaEntityID()
        {
            return new MediaEntityID(Endpoint.TableName, new KeyValuePair<string, string>("EndPoint", LineUri), ID, MediaServerRefId);
        }

        /// <summary>
        /// Stores the server without checking it. GetMediaServer ignores it whenever its ID differs
        /// from MediaServerRefId.
        /// </summary>
        public void SetMediaServer(IMediaServer aMediaServer)
        {
            mMediaServer = aMediaServer;
        }

        /// <summary>
        /// Always TeamsCalling, whatever type the resolved server actually has.
        /// </summary>
        public NodeTypes MediaServerType
        {
            get { return NodeTypes.TeamsCalling; }
        }

        public PbxDeviceName MediaEntityName
        {
            get { return PbxDeviceName.FromDb(Name); }
        }

        /// <summary>
        /// Searches the base lookup list by MediaServerRefId without consulting the injected
        /// server. Returns null when no item matches.
        /// </summary>
        public IMediaServer GetMediaServerLookupValue()
        {
            return LookupManagerEx.GetMediaServerBaseLookupList().FirstOrDefault(item => item.ID.Equals(this.MediaServerRefId));
        }

        /// <summary>
        /// A second alias for LineUri, with the same behaviour as Dialable.
        /// </summary>
        public string Reporting
        {
            get
            {
                return LineUri;
            }
            set
            {
                LineUri = value;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Registered property metadata that maps each property to its column name and default
        /// value.
        /// </summary>
        public static class Properties
        {
            #region Variables
            /// <summary>
            /// Instance created lazily by Local, used only to list registered properties.
            /// </summary>
            private static Endpoint local;

            /// <summary>
            /// Name-to-metadata map, built on the first GetAll call and shared by every later
            /// caller.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

            private static object sync = new object();
            
            private static object lLookupSync = new object();

            /// <summary>
            /// NodeRefID maps to the FKNode column and defaults to Guid.Empty.
            /// </summary>
            public static PropertyInfo<Guid> NodeRefID = RegisterProperty<Guid>(typeof(Endpoint), new PropertyInfo<Guid>("NodeRefID", "NodeRefID", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKNode", FieldType = typeof(Guid), });

            public static PropertyInfo<string> Sip = RegisterProperty<string>(typeof(Endpoint), new PropertyInfo<string>("Sip", "Sip", string.Empty, RelationshipTypes.PrivateField) { FieldName = "Sip", FieldType = typeof(string), });

            public static PropertyInfo<string> LineUri = RegisterProperty<string>(typeof(Endpoint), new PropertyInfo<string>("LineUri", "LineUri", string.Empty, RelationshipTypes.PrivateField) { FieldName = "LineUri", FieldType = typeof(string), });


            /// <summary>
            /// ID maps to the Pkey column. Initialize copies this name into the base properties.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(Endpoint), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(Guid) });

            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(Endpoint), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string) });

            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(Endpoint), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(Endpoint), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(Endpoint), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });

            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(Endpoint), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(Endpoint), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });
            #endregion

            #region Properties

            /// <summary>
            /// Creates the private instance on first access and returns the same one afterwards.
            /// </summary>
            private static Endpoint Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Endpoint();
                        }
                    }
                    return local;
                }
            }

            #endregion

            /// <summary>
            /// There is inter-dependency on Properties within this class
            /// switching from a static constructor to explicitly calling 
            /// this method for initialization
            /// </summary>
            internal static void Initialize()
            {
                // Makes base-class code that uses Entity<Endpoint>.Properties read the Name and
                // Pkey columns.
                Entity<Endpoint>.Properties.Name.FieldName = Name.FieldName;
                Entity<Endpoint>.Properties.ID.FieldName = ID.FieldName;
            }

            #region Helper Methods
            /// <summary>
            /// Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException
            /// rather than returning null.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the map once under lLookupSync, keyed by property Name, and returns the same
            /// dictionary on every call. If two registrations share a name, the later one
            /// overwrites the earlier.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
            #endregion
        }
        #endregion
    }

    [Serializable]
    public class EndpointCollection : EntityCollection<EndpointCollection, Endpoint>
    {
        private bool mReturnUniqueEndpoints = false;
        #region Business Methods
        public EndpointCollection() { }
        private EndpointCollection(IDataReader aDataReader) : base(aDataReader) { }
        internal static EndpointCollection Get(IDataReader aDataReader)
        {
            return new EndpointCollection(aDataReader);
        }

        /// <summary>
        /// Sets the unique flag in both branches and changes this instance in place. Members are
        /// rows whose NodeRefID equals the group ID. Non-members are rows whose ID is not among the
        /// group's member IDs. Returns this so calls can be chained.
        /// </summary>
        public EndpointCollection Where(SIPMediaServer aGroup, bool aReturnNonMembers)
        {
            mReturnUniqueEndpoints = true;
            if (!aReturnNonMembers)
            {
                base.Where(Endpoint.Properties.NodeRefID, aGroup.ID);
            }
            else
            {
                base.WhereNotIn(Endpoint.Properties.ID, aGroup.EndpointHelper.MemberIds);
            }
            return this;
        }

        public void SetReturnUniqueEndpoints(bool returnUnique)
        {
            mReturnUniqueEndpoints = returnUnique;
        }

        /// <summary>
        /// This is very important.  We need to preserve the 'ReturnUniqueEndpoint' flag
        /// when 'cloning' the criteria.  Otherwise, we gather all the Assocaited Endpoints
        /// for the FIRST set we find, but then continue to use the 'Criteria' that
        /// was cached for the associated Endpoint Collection.
        /// </summary>
        public override EndpointCollection CloneCriteria()
        {
            EndpointCollection lEndpointCollection = base.CloneCriteria();
            lEndpointCollection.mReturnUniqueEndpoints = this.mReturnUniqueEndpoints;

            return lEndpointCollection;
        }

        /// <summary>
        /// Associates endpoints with a site through their media server, joined on NodeRefID.
        /// </summary>
        protected override EndpointCollection WhereAssociatedToSite()
        {
            return Helper.WhereAssociatedToSiteThroughMediaServer(this, Endpoint.Properties.NodeRefID);
        }

        protected override string TableName
        {
            get { return Endpoint.TableName; }
        }

        /// <summary>
        /// Reads the flag when the criteria is built, so SetReturnUniqueEndpoints or Where must be
        /// called before this runs to take effect.
        /// </summary>
        protected override EntityCollectionCriteria CreateCollectionCriteria()
        {
            EntityCollectionCriteria lCriteria = base.CreateCollectionCriteria();
            lCriteria.AddUnique = mReturnUniqueEndpoints;
            return lCriteria;
        }
        #endregion
    }
}
