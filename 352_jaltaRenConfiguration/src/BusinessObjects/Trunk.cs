namespace jaltaRen.Configuration.BusinessObjects
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Csla;
    using Csla.Core;
    using Csla.Validation;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.MediaServers;
    using jaltaRen.Configuration.BusinessObjects.MediaSync;
    using jaltaRen.Configuration.BusinessObjects.Properties;
    using jaltaRen.Configuration.BusinessObjects.Reusable;
    using jaltaRen.Configuration.BusinessObjects.Util;
    using jaltaRen.Lookup;
    using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

    /// <summary>
    /// A trunk on a media server, identified on that server by its reporting number.
    /// </summary>
    [Serializable]
    public class Trunk : MediaEntity<Trunk>
    {
        #region Fields
        /// <summary>
        /// To indicate whether a Trunk is enabled for Mitai monitoring
        /// </summary>
        private bool m_isEnabledForMitai;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes static members of the <see cref="Trunk"/> class.
        ///
        /// References the entity's table name, and sets its device type.
        /// </summary>
        static Trunk()
        {
            // Table name must match what is in the database
            SetTableName("tblConfig_Trunk");
            // The instance DeviceType override returns the same value, so the two must be kept in
            // step.
            mDeviceType = DeviceTypes.MediaServerTrunk;

            // Runs after the nested Properties static constructor has registered every field, so
            // base Name and ID can take their column names from it.
            Properties.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Trunk"/> class.
        ///
        /// Private constructor.
        /// </summary>
        private Trunk()
        {
            // empty
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Trunk"/> class.
        /// </summary>
        /// <param name="id">ID value</param>
        internal Trunk(Guid id)
            : base(id)
        {
            // empty
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Trunk"/> class.
        /// </summary>
        /// <param name="aResult">Database result.</param>
        /// <param name="aIsChild">Indicates whether this is a child object or not.</param>
        public Trunk(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
            // empty
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets a device type value for the entity.
        /// </summary>
        public override DeviceTypes DeviceType
        {
            get { return DeviceTypes.MediaServerTrunk; }
        }

        /// <summary>
        /// Gets or sets a boolean value that indicates whether the entity exists on the media server or not.
        /// </summary>
        [PropertyMetadata("")]
        public override bool ExistsOnMediaServer
        {
            get { return base.ExistsOnMediaServer; }
            set { base.ExistsOnMediaServer = value; }
        }

        /// <summary>
        /// Gets or sets a boolean indicator whether or not to commit changes in real time.
        /// </summary>
        [PropertyMetadata("")]
        public override bool IsRealTime
        {
            get { return base.IsRealTime; }
            set { base.IsRealTime = value; }
        }

        /// <summary>
        /// Gets or sets a value that contains the call reporting entity.
        /// </summary>
        [PropertyMetadata("")] // We can use Reporting, and don't need a separate Dialable
        public override string Dialable
        {
            get
            {
                // Dialable has no column of its own (empty FieldName), so reads and writes go
                // straight through to Reporting and both always hold the same value.
                return this.Reporting;
            }

            set
            {
                this.Reporting = value;
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicator whether the trunk is enabled
        /// for Mitai monitoring or not.
        /// </summary>
        [PropertyMetadata("IsEnabledForMitai")]
        public bool IsEnabledForMitai
        {
            get
            {
                return m_isEnabledForMitai;
            }

            set
            {
                // Raises PropertyHasChanged only on a real change, so setting the same value does
                // not mark the trunk dirty or rerun its rules.
                if (!m_isEnabledForMitai.Equals(value))
                {
                    m_isEnabledForMitai = value;
                    PropertyHasChanged(Properties.IsEnabledForMitai);
                }
            }
        }
        #endregion

        #region Structures

        /// <summary>
        /// Nested class to contain reflected properties
        /// </summary>
        public static new class Properties
        {
            /// <summary>
            /// Singleton local for properties static init
            /// </summary>
            private static Trunk local = null;

            /// <summary>
            /// Memo of Properties Collection
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

            /// <summary>
            /// A shared object.
            /// </summary>
            private static object sync = new object();

            /// <summary>
            /// A shared object.
            /// </summary>
            private static object lLookupSync = new object();

            #region Static properties

            /// <summary>
            /// ExistsOnMediaServer
            /// </summary>
            public static PropertyInfo<bool> ExistsOnMediaServer;

            /// <summary>
            /// IsRealTime
            /// </summary>
            public static PropertyInfo<bool> IsRealTime;

            /// <summary>
            /// Dialable
            /// </summary>
            public static PropertyInfo<string> Dialable;

            /// <summary>
            /// IsEnabledForMitai
            /// </summary>
            public static PropertyInfo<bool> IsEnabledForMitai;

            /// <summary>
            /// Reporting
            /// </summary>
            public static PropertyInfo<string> Reporting;

            /// <summary>
            /// MediaServerRefId
            /// </summary>
            public static PropertyInfo<Guid> MediaServerRefId;

            /// <summary>
            /// IsActive
            /// </summary>
            public static PropertyInfo<bool> IsActive;

            /// <summary>
            /// SiteRefId
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId;

            /// <summary>
            /// MediaServerName
            /// </summary>
            public static PropertyInfo<string> MediaServerName;

            /// <summary>
            /// MediaServerType
            /// </summary>
            public static PropertyInfo<NodeTypes> MediaServerType;

            /// <summary>
            /// ID
            /// </summary>
            public static PropertyInfo<Guid> ID;

            /// <summary>
            /// Name
            /// </summary>
            public static PropertyInfo<string> Name;

            /// <summary>
            /// Created
            /// </summary>
            public static PropertyInfo<DateTime> Created;

            /// <summary>
            /// LastModified
            /// </summary>
            public static PropertyInfo<DateTime> LastModified;

            /// <summary>
            /// CreatedBy
            /// </summary>
            public static PropertyInfo<string> CreatedBy;

            /// <summary>
            /// LastModifiedBy
            /// </summary>
            public static PropertyInfo<string> LastModifiedBy;

            /// <summary>
            /// Gets the local.
            /// </summary>
            private static Trunk Local
            {
                get
                {
                    // The null check sits outside the lock, so two threads can each build a Trunk;
                    // the one stored last wins, and either works here because it is only used to
                    // list registered properties.
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Trunk();
                        }
                    }

                    return local;
                }
            }
            #endregion

            /// <summary>
            ///  Static initialization
            /// </summary>
            internal static void Initialize()
            {
                // Points the base entity's Name and ID at this table's columns; ID maps to "Pkey",
                // so base queries by ID hit the right column.
                Entity<Trunk>.Properties.Name.FieldName = Name.FieldName;
                Entity<Trunk>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Initializes static members of the <see cref="Trunk"/> class.
            /// </summary>
            static Properties()
            {
                // Properties with an empty FieldName have no column in tblConfig_Trunk and are
                // kept only in memory.
                ExistsOnMediaServer = RegisterProperty<bool>(typeof(Trunk), new PropertyInfo<bool>("ExistsOnMediaServer", string.Empty, false, RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(bool) });
                IsRealTime = RegisterProperty<bool>(typeof(Trunk), new PropertyInfo<bool>("IsRealTime", string.Empty, false, RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(bool) });
                Dialable = RegisterProperty<string>(typeof(Trunk), new PropertyInfo<string>("Dialable", Resources.Dialable, string.Empty, RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(string) });
                IsEnabledForMitai = RegisterProperty<bool>(typeof(Trunk), new PropertyInfo<bool>("IsEnabledForMitai", "IsEnabledForMitai", false, RelationshipTypes.PrivateField) { FieldName = "IsEnabledForMitai", FieldType = typeof(bool) });
                Reporting = RegisterProperty<string>(typeof(Trunk), new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Reporting", FieldType = typeof(string) });
                // MediaServerRefId is stored in the FKNode column, which is also the join key for
                // the media server name and type below.
                MediaServerRefId = RegisterProperty<System.Guid>(typeof(Trunk), new PropertyInfo<System.Guid>("MediaServerRefId", Resources.MediaServer, default(System.Guid), RelationshipTypes.PrivateField) { FieldName = "FKNode", FieldType = typeof(System.Guid) });
                IsActive = RegisterProperty<bool>(typeof(Trunk), new PropertyInfo<bool>("IsActive", Resources.IsActive, false, RelationshipTypes.PrivateField) { FieldName = "isActive", FieldType = typeof(bool) });
                SiteRefId = RegisterProperty<Guid>(typeof(Trunk), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(System.Guid), RelationshipTypes.PrivateField) { FieldName = string.Empty, FieldType = typeof(Guid) });
                // Filled through a join from FKNode to Pkey in tblEnterpriseConfig_Node, taking
                // that node's Name, so it is read from the server row rather than stored on the
                // trunk.
                MediaServerName = RegisterProperty<string>(typeof(Trunk), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty, RelationshipTypes.PrivateField) { FieldName = "MediaServerName", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("Name", Resources.Name, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });
                // Stored as int but typed as NodeTypes; the value is the FKNode row's FKNodeType
                // column.
                MediaServerType = RegisterProperty<NodeTypes>(typeof(Trunk), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", default(NodeTypes), RelationshipTypes.PrivateField) { FieldName = "MediaServerType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType", RelationshipTypes.PrivateField) { FieldName = "FKNodeType", FieldType = typeof(NodeTypes), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });
                ID = RegisterProperty<Guid>(typeof(Trunk), new PropertyInfo<Guid>("ID", "ID", default(System.Guid), RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(Guid) });
                Name = RegisterProperty<string>(typeof(Trunk), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string) });
                Created = RegisterProperty<DateTime>(typeof(Trunk), new PropertyInfo<DateTime>("Created", Resources.Created, default(System.DateTime), RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
                LastModified = RegisterProperty<DateTime>(typeof(Trunk), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(System.DateTime), RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = RegisterProperty<string>(typeof(Trunk), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<string>(typeof(Trunk), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            }

            /// <summary>
            /// Retrieves a field by property name
            /// </summary>
            /// <param name="propertyName">The name of the property</param>
            /// <returns>A IPropertyInfo object</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // The dictionary indexer throws KeyNotFoundException for a name that is not
                // registered; it does not return null.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Gets the properties for a given instance.
            /// </summary>
            /// <returns>A Dictionary of IPropertyInfo objects.</returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // Builds the lookup once under the lock; later calls return the same dictionary,
                // so callers must not change it.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Memoize the properties
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }
        }
        #endregion

        #region BrokenRules Handling methods

        /// <summary>
        /// Adds some rules to an internal collection of CanWrite rules to protect
        /// Properties that may change in some states of an object and not in others.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();

            // MediaServerName may be written only once, so a trunk cannot be moved to another
            // server by renaming it.
            AddCanWriteRule("MediaServerName", new RuleHandler<Trunk, RuleArgs>(CommonRules.WriteOnce<Trunk>), new RuleArgs("MediaServerName"));
        }

        /// <summary>
        /// Adds some rules to an internal collection of rules to force the user
        /// to correct invalid values in the object's properties.
        /// </summary>
        protected override void AddBusinessRules()
        {
            var nameRule = new RuleArgs("Name", RuleSeverity.Error) { Description = string.Format(Resources.Invalid_EmptyField, Resources.Name) };
            // All three rules use priority 1, so they are checked together, and any one of them
            // failing leaves the trunk invalid.
            ValidationRules.AddRule(CommonRules.StringRequired, nameRule, 1);

            var reportNameRule = new RuleArgs(Trunk.Properties.Reporting.Name, RuleSeverity.Error) { Description = string.Format(Resources.Invalid_EmptyField, Resources.Reporting) };
            ValidationRules.AddRule(CommonRules.StringRequired, reportNameRule, 1);

            var mediaServerRefIdRule = new RuleArgs(Trunk.Properties.MediaServerRefId.Name, RuleSeverity.Error) { Description = string.Format(Resources.Invalid_NotSelected, Resources.MediaServer) };
            // An empty Guid counts as no media server selected, and gets the "not selected"
            // message rather than the "empty field" one.
            ValidationRules.AddRule(CommonRules.EmptyGuidValdation, mediaServerRefIdRule, 1);
        }
        #endregion

        #region AdditionalEntityData Overrides
        /// <summary>
        /// Provides an opportunity for a subclass to add additional parameters.
        /// </summary>
        /// <param name="aParams">The parameter list to add to.</param>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            base.AdditionalParams(aParams);
            // Written after the base parameters so the Mitai flag is saved with every insert and
            // update.
            AddParamTo(aParams, Properties.IsEnabledForMitai, IsEnabledForMitai);

            AddRedundantParams(aParams);
        }

        /// <summary>
        /// Provides an opportunity for a subclass to load additional fields.
        /// An overriding method can be expected to call LoadFieldValue for each
        /// value to be loaded from the database.
        /// </summary>
        /// <param name="aQueryResult">The result source.</param>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);

            // Load the Parameters
            m_isEnabledForMitai = aQueryResult.GetField<bool>(Properties.IsEnabledForMitai);
        }
        #endregion

        #region NamingConstraint overrides

        /// <summary>
        /// Adds additional constraint values
        /// </summary>
        /// <param name="constraints">Existing list of constraints</param>
        protected override void AdditionalConstraintValues(IDictionary constraints)
        {
            IMediaServer server = GetMediaServerLookupValue();
            // Uses the server's name, or an empty string if it cannot be found, so naming
            // constraints are scoped per media server.
            constraints[Properties.MediaServerRefId.FieldName] = server != null ? server.Name : string.Empty;
        }

        /// <summary>
        /// Gets the values used for table-level constraints: the table name and the media server with the reporting number.
        /// </summary>
        /// <returns>list of properties to use for the constraints</returns>
        protected override string[] ConstraintValues()
        {
            // Reporting numbers must be unique per media server; for example server id G and
            // reporting "4001" give the key "G|4001" within this table.
            return new string[] { TableName, MediaServerRefId.ToString() + "|" + Reporting };
        }

        #endregion

        #region IMediaEntity implementation

        /// <summary>
        /// Get the MediaEntityID of the current MediaEntity
        /// </summary>
        /// <returns>The MediaEntityID</returns>
        public override MediaEntityID MediaEntityID()
        {
            // A trunk is identified on its media server by its Reporting value, not by its name.
            return new MediaEntityID(Entity<Trunk>.TableName, new KeyValuePair<string, string>("Reporting", Reporting), ID, MediaServerRefId);
        }

        #endregion
    }
}
