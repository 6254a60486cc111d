/*
 * Stores one gateway media server configuration as a CSLA entity mapped to
 * tblConfig_GatewayMediaServer, together with a collection type for many of them. The property
 * setters trim strings and turn null into empty. LoadFields fills the object through those
 * setters, and AdditionalParams hands the values back as command parameters. Validation requires
 * either the four credential fields or the JWT issuer, depending on ServerType. On save, a changed
 * admin password is encrypted and a new border gateway record obtains an OAuth token pair; on
 * delete, agents that reference the record are detached and saved first, and the nested Properties
 * class keeps the property registrations plus a cached name lookup over them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Serialization;
using Csla.Data;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class GatewayMediaServer : Entity<GatewayMediaServer>
    {
        #region Properties
        /// <summary>
        /// The backing value is the enum, while the metadata and the registered property both
        /// declare an int field type; the converter registered in the static constructor casts
        /// between the two. The default, None, switches off both kinds of conditional required rule
        /// below.
        /// </summary>
        [PropertyMetadata("ServerType", DefaultValue = "jaltaRen.Configuration.BusinessObjects.GatewayMediaServerType.None", FieldType = typeof(int))]
        public GatewayMediaServerType ServerType
        {
            get { return mServerType; }
            set { SetPropertyValue(ref mServerType, value, Properties.ServerType); }
        }

        [PropertyMetadata("ServerDomain")]
        public string ServerDomain
        {
            get { return mServerDomain; }
            set { SetPropertyValue(ref mServerDomain, (value ?? string.Empty).Trim(), Properties.ServerDomain); }
        }

        [PropertyMetadata("ServerPort")]
        public int ServerPort
        {
            // A new object starts with the default held in mServerPort until the value is set or
            // loaded.
            get { return mServerPort; }
            set { SetPropertyValue(ref mServerPort, value, Properties.ServerPort); }
        }

        [PropertyMetadata("ConsumerId")]
        public string ConsumerId
        {
            get { return mConsumerId; }
            // Like the other string setters here, this stores a whitespace-only entry as an empty
            // string, the same as null.
            set { SetPropertyValue(ref mConsumerId, (value ?? string.Empty).Trim(), Properties.ConsumerId); }
        }

        [PropertyMetadata("SharedSecret")]
        public string SharedSecret
        {
            get { return mSharedSecret; }
            set { SetPropertyValue(ref mSharedSecret, (value ?? string.Empty).Trim(), Properties.SharedSecret); }
        }

        [PropertyMetadata("AdminUsername")]
        public string AdminUsername
        {
            get { return mAdminUsername; }
            set { SetPropertyValue(ref mAdminUsername, (value ?? string.Empty).Trim(), Properties.AdminUsername); }
        }

        [PropertyMetadata("AdminPassword")]
        public string AdminPassword
        {
            get { return mAdminPassword; }
            // The field holds plain text right after user entry, but encrypted text after loading
            // or after OnBeforeSave; mStoredAdminPassword is what tells the two apart. Trimming
            // applies to a typed password too, so leading and trailing spaces are dropped before
            // encryption.
            set { SetPropertyValue(ref mAdminPassword, (value ?? string.Empty).Trim(), Properties.AdminPassword); }
        }

        [PropertyMetadata("OauthToken")]
        public string OauthToken
        {
            get { return mOauthToken; }
            // For a new border gateway record, InsertUpdateCommandSetup overwrites this value and
            // OauthTokenSecret with the pair returned by authentication.
            set { SetPropertyValue(ref mOauthToken, (value ?? string.Empty).Trim(), Properties.OauthToken); }
        }

        [PropertyMetadata("OauthTokenSecret")]
        public string OauthTokenSecret
        {
            get { return mOauthTokenSecret; }
            set { SetPropertyValue(ref mOauthTokenSecret, (value ?? string.Empty).Trim(), Properties.OauthTokenSecret); }
        }

        [PropertyMetadata("WriteBack")]
        public bool WriteBack
        {
            get { return mWriteBack; }
            // Starts as true on a new object (see mWriteBack).
            set { SetPropertyValue(ref mWriteBack, value, Properties.WriteBack); }
        }

        [PropertyMetadata("JwtIssuer")]
        public string JwtIssuer
        {
            get { return mJwtIssuer; }
            set { SetPropertyValue(ref mJwtIssuer, (value ?? string.Empty).Trim(), Properties.JwtIssuer); }
        }


        #endregion

        #region Methods
        /// <summary>
        /// Runs before each save and replaces a newly entered password with its encrypted form.
        /// </summary>
        public override void OnBeforeSave()
        {
            // Encryption happens only when the current value is non-empty and differs from
            // mStoredAdminPassword. Example: a record loaded with encrypted text E has both fields
            // equal to E, so a save without touching the password skips this. Typing "pw" makes
            // the two differ, so "pw" is encrypted to some E2 and both fields become E2, and a
            // second save skips again. Without the comparison a loaded password would be encrypted
            // again on every save.
            if (!mAdminPassword.IsNullOrEmpty() && mAdminPassword != mStoredAdminPassword)
            {
                mAdminPassword = jaltaRen.Framework.Common.Security.SecurityUtils.Encrypt(mAdminPassword);
                mStoredAdminPassword = mAdminPassword;
            }
        }

        protected override void AddBusinessRules()
        {
            // Every rule here is added with priority 1 and Error severity. Its message is built
            // from the Invalid_EmptyField resource and the field's display name.
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(GatewayMediaServer.Properties.Name, RuleSeverity.Error)
            {
                Description = string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name)
            }, 1);

            // The domain is checked as an IP address or DNS name whatever the ServerType,
            // including None.
            ValidationRules.AddRule(CommonRules.CheckIPAddressOrDNS, new RuleArgs(GatewayMediaServer.Properties.ServerDomain, RuleSeverity.Error), 1);
            // ConsumerId, SharedSecret, AdminUsername and AdminPassword are required only when
            // ServerType is neither None nor ElderixOpenScape.
            ValidationRules.AddRule<GatewayMediaServer, RuleArgs>(MbgGatewayMediaServertStringRequiredValidation, new RuleArgs(GatewayMediaServer.Properties.ConsumerId.Name, RuleSeverity.Error,
                string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ConsumerId)), 1);
            ValidationRules.AddRule<GatewayMediaServer, RuleArgs>(MbgGatewayMediaServertStringRequiredValidation, new RuleArgs(GatewayMediaServer.Properties.SharedSecret.Name, RuleSeverity.Error,
                string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.SharedSecret)), 1);
            ValidationRules.AddRule<GatewayMediaServer, RuleArgs>(MbgGatewayMediaServertStringRequiredValidation, new RuleArgs(GatewayMediaServer.Properties.AdminUsername.Name, RuleSeverity.Error,
                string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.AdminUsername)), 1);
            ValidationRules.AddRule<GatewayMediaServer, RuleArgs>(MbgGatewayMediaServertStringRequiredValidation, new RuleArgs(GatewayMediaServer.Properties.AdminPassword.Name, RuleSeverity.Error,
                string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.AdminPassword)), 1);
            // JwtIssuer is required only for ElderixOpenScape.
            ValidationRules.AddRule<GatewayMediaServer, RuleArgs>(OpenScapeGatewayMediaServertStringRequiredValidation, new RuleArgs(GatewayMediaServer.Properties.JwtIssuer.Name, RuleSeverity.Error,
                string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.JwtIssuer)), 1);
        }

        /// <summary>
        /// The table name from GetTableName is the one constraint value handed to the base entity.
        /// </summary>
        protected override String[] ConstraintValues()
        {
            return new String[] { GetTableName() };
        }

        protected override string GetTableName()
        {
            // This matches the name passed to SetTableName in the static constructor; the two are
            // separate literals and must be kept in step.
            return "tblConfig_GatewayMediaServer";
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Each value goes through its public setter, so strings from the result are trimmed,
            // and nulls become empty, before they are stored.
            Name = aQueryResult.GetField<String>(GatewayMediaServer.Properties.Name);
            ServerType = aQueryResult.GetField<GatewayMediaServerType>(GatewayMediaServer.Properties.ServerType);
            ServerDomain = aQueryResult.GetField<String>(GatewayMediaServer.Properties.ServerDomain);
            ServerPort = aQueryResult.GetField<int>(GatewayMediaServer.Properties.ServerPort);
            ConsumerId = aQueryResult.GetField<String>(GatewayMediaServer.Properties.ConsumerId);
            SharedSecret = aQueryResult.GetField<String>(GatewayMediaServer.Properties.SharedSecret);
            AdminUsername = aQueryResult.GetField<String>(GatewayMediaServer.Properties.AdminUsername);
            AdminPassword = aQueryResult.GetField<String>(GatewayMediaServer.Properties.AdminPassword);
            // This is taken right after the password is loaded, so the stored, already encrypted
            // value counts as unchanged and OnBeforeSave leaves it alone. Placed before the
            // AdminPassword assignment, it would keep the previous value, and the next save would
            // encrypt the loaded text again.
            mStoredAdminPassword = mAdminPassword;
            OauthToken = aQueryResult.GetField<String>(GatewayMediaServer.Properties.OauthToken);
            OauthTokenSecret = aQueryResult.GetField<String>(GatewayMediaServer.Properties.OauthTokenSecret);
            WriteBack = aQueryResult.GetField<Boolean>(GatewayMediaServer.Properties.WriteBack);
            JwtIssuer = aQueryResult.GetField<String>(GatewayMediaServer.Properties.JwtIssuer);
        }

        protected override void AdditionalParams(IDictionary<String, Object> aParams)
        {
            // Adds the eleven type-specific values that LoadFields also reads; Name is read there
            // but is not added here. AdminPassword is sent in whatever form the field currently
            // holds.
            AddParamTo(aParams, Properties.ServerType, ServerType);
            AddParamTo(aParams, Properties.ServerDomain, ServerDomain);
            AddParamTo(aParams, Properties.ServerPort, ServerPort);
            AddParamTo(aParams, Properties.ConsumerId, ConsumerId);
            AddParamTo(aParams, Properties.SharedSecret, SharedSecret);
            AddParamTo(aParams, Properties.AdminUsername, AdminUsername);
            AddParamTo(aParams, Properties.AdminPassword, AdminPassword);
            AddParamTo(aParams, Properties.OauthToken, OauthToken);
            AddParamTo(aParams, Properties.OauthTokenSecret, OauthTokenSecret);
            AddParamTo(aParams, Properties.WriteBack, WriteBack);
            AddParamTo(aParams, Properties.JwtIssuer, JwtIssuer);
        }

        public override EntityCriteria GetDeleteCriteria()
        {
            // The base criteria are kept except that batch delete is switched off for this type.
            var criteria = base.GetDeleteCriteria();
            criteria.SupportsBatchDelete = false;
            return criteria;
        }

        protected override void InsertUpdateCommandSetup(IDbCommand command)
        {
            // Only a new border gateway record authenticates, the one type whose write-back uses
            // the token; updates and other types keep whatever token they already hold.
            if (IsNew && ServerType == GatewayMediaServerType.ElderixBorderGateway)
            {
                // Authenticate receives this entity; only the token pair it returns is used here.
                var credential = ElderixBorderGatewayWriteBackHelper.Authenticate(this);
                // Both parts must be non-empty. If either is missing, a warning naming the server
                // is logged and MbgWriteBackException is thrown, so the base command setup below
                // is not reached.
                if (credential.OauthToken.IsNullOrEmpty() || credential.OauthTokenSecret.IsNullOrEmpty())
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warn, "Unable to obtain OAuth credential for MBG ({0}).", Name);
                    throw new BusinessObjects.ConfigExceptions.MbgWriteBackException("Unable to obtain OAuth credential for Elderix Border Gateway");
                }
                // Both values pass through the trimming setters and are in place before the base
                // setup is called.
                OauthToken = credential.OauthToken;
                OauthTokenSecret = credential.OauthTokenSecret;
            }
            base.InsertUpdateCommandSetup(command);
        }

        protected override void DeleteCommandPreOp(EntityCriteria aCriteria, IDbCommand aCommand)
        {
            // The entity being deleted is read from the criteria.
            GatewayMediaServer gatewayMediaServer = aCriteria.Entity;

            // Every agent is loaded and then filtered in memory for those whose
            // GatewayMediaServerRefId equals the deleted record's ID.
            AgentCollection agents = AgentCollection.GetAll();
            var r = from a in agents
                    where a.GatewayMediaServerRefId == gatewayMediaServer.ID
                    select a;
            // ToArray collects all matches first, so agents are changed and saved only after the
            // query over the collection has finished enumerating.
            foreach (Agent agent in r.ToArray())
            {
                // Each matching agent loses its link to this server and its integrated softphone
                // password, and is saved on its own before the base delete step runs.
                agent.GatewayMediaServerRefId = Guid.Empty;
                agent.IntegratedSoftphonePassword = string.Empty;

                agent.Save();
            }
            base.DeleteCommandPreOp(aCriteria, aCommand);
        }

        private static bool MbgGatewayMediaServertStringRequiredValidation(GatewayMediaServer target, RuleArgs args)
        {
            // Returns valid for None and ElderixOpenScape without looking at the value; any other
            // type defers to StringRequired. Example: ElderixBorderGateway with an empty
            // SharedSecret goes to StringRequired, while the same empty SharedSecret under
            // ElderixOpenScape passes here.
            if (target.ServerType == GatewayMediaServerType.None || target.ServerType == GatewayMediaServerType.ElderixOpenScape)
            {
                return true;
            }

            return CommonRules.StringRequired(target, args);
        }

        private static bool OpenScapeGatewayMediaServertStringRequiredValidation(GatewayMediaServer target, RuleArgs args)
        {
            // The opposite split: only ElderixOpenScape has JwtIssuer checked, and None and every
            // other type pass.
            if (target.ServerType != GatewayMediaServerType.ElderixOpenScape)
            {
                return true;
            }

            return CommonRules.StringRequired(target, args);
        }
        #endregion

        #region Constructors
        public GatewayMediaServer() { }
        public GatewayMediaServer(IQueryResult aResult, bool aIsChild ) : base( aResult, aIsChild ) { }
        public GatewayMediaServer(Guid aId) : base(aId) { }
        /// <summary>
        /// New gives the entity a fresh random Guid, while Empty uses Guid.Empty; both hide
        /// same-named base members through the new modifier.
        /// </summary>
        public new static GatewayMediaServer New() { return Entity<GatewayMediaServer>.New(Guid.NewGuid()); }
        public new static GatewayMediaServer Empty() { return Entity<GatewayMediaServer>.New(Guid.Empty); }

        #endregion

        #region Static Constructors
        static GatewayMediaServer()
        {
            // Registers the entity's table name; GatewayMediaServerCollection reads its TableName
            // from Entity<GatewayMediaServer>.TableName.
            SetTableName("tblConfig_GatewayMediaServer");

            // Plain casts in both directions mean an int with no matching enum member converts to
            // an unnamed enum value rather than failing.
            PropertyConverter.GetInstance().Register<GatewayMediaServerType, int>(
                GatewayMediaServer.Properties.ServerType,
                gatewayMediaServerType => (int)gatewayMediaServerType,
                gatewayMediaServerType => (GatewayMediaServerType)gatewayMediaServerType
                );

            // Initialize reads fields of Properties, so the static property registrations have run
            // before it copies field names.
            Properties.Initialize();
        }

        #endregion

        #region Database properties

        public static class Properties
        {
            /// <summary>
            /// A lazily created instance whose FieldManager supplies the registered property list
            /// that GetAll reads; it is created under the sync lock.
            /// </summary>
            private static GatewayMediaServer local;

            private static GatewayMediaServer Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new GatewayMediaServer();
                        }
                    }

                    return local;
                }
            }
            internal static void Initialize()
            {
                // Copies this type's column names for Name and ID onto the base entity's shared
                // property infos, so the base maps ID to the Pkey column.
                Entity<GatewayMediaServer>.Properties.Name.FieldName = GatewayMediaServer.Properties.Name.FieldName;
                Entity<GatewayMediaServer>.Properties.ID.FieldName = GatewayMediaServer.Properties.ID.FieldName;
            }

            /// <summary>
            /// Each registration pairs a property name, a display name (a resource string where one
            /// exists), a default value and a database column. ServerType's column type is int,
            /// matching the registered converter.
            /// </summary>
            public static PropertyInfo<GatewayMediaServerType> ServerType = RegisterProperty<GatewayMediaServerType>(typeof(GatewayMediaServer), new PropertyInfo<GatewayMediaServerType>("ServerType", "ServerType", GatewayMediaServerType.None, RelationshipTypes.Child) { FieldName = "ServerType", FieldType = typeof(int) });
            public static PropertyInfo<String> ServerDomain = RegisterProperty<String>(typeof(GatewayMediaServer), new PropertyInfo<String>("ServerDomain", "ServerDomain", string.Empty, RelationshipTypes.Child) { FieldName = "ServerDomain", FieldType = typeof(string) });
            public static PropertyInfo<int> ServerPort = RegisterProperty<int>(typeof(GatewayMediaServer), new PropertyInfo<int>("ServerPort", "ServerPort", 0, RelationshipTypes.Child) { FieldName = "ServerPort", FieldType = typeof(int) });
            public static PropertyInfo<String> ConsumerId = RegisterProperty<String>(typeof(GatewayMediaServer), new PropertyInfo<String>("ConsumerId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.ConsumerId, string.Empty, RelationshipTypes.Child) { FieldName = "ConsumerId", FieldType = typeof(string) });
            public static PropertyInfo<String> SharedSecret = RegisterProperty<String>(typeof(GatewayMediaServer), new PropertyInfo<String>("SharedSecret", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SharedSecret, string.Empty, RelationshipTypes.Child) { FieldName = "SharedSecret", FieldType = typeof(string) });
            public static PropertyInfo<String> AdminUsername = RegisterProperty<String>(typeof(GatewayMediaServer), new PropertyInfo<String>("AdminUsername", jaltaRen.Configuration.BusinessObjects.Properties.Resources.AdminUsername, string.Empty, RelationshipTypes.Child) { FieldName = "AdminUsername", FieldType = typeof(string) });
            public static PropertyInfo<String> AdminPassword = RegisterProperty<String>(typeof(GatewayMediaServer), new PropertyInfo<String>("AdminPassword", jaltaRen.Configuration.BusinessObjects.Properties.Resources.AdminPassword, string.Empty, RelationshipTypes.Child) { FieldName = "AdminPassword", FieldType = typeof(string) });
            public static PropertyInfo<String> OauthToken = RegisterProperty<String>(typeof(GatewayMediaServer), new PropertyInfo<String>("OauthToken", "OauthToken", string.Empty, RelationshipTypes.Child) { FieldName = "OauthToken", FieldType = typeof(string) });
            public static PropertyInfo<String> OauthTokenSecret = RegisterProperty<String>(typeof(GatewayMediaServer), new PropertyInfo<String>("OauthTokenSecret", "OauthTokenSecret", string.Empty, RelationshipTypes.Child) { FieldName = "OauthTokenSecret", FieldType = typeof(string) });
            public static PropertyInfo<bool> WriteBack = RegisterProperty<bool>(typeof(GatewayMediaServer), new PropertyInfo<bool>("WriteBack", "WriteBack", false, RelationshipTypes.Child) { FieldName = "WriteBack", FieldType = typeof(bool) });
            public static PropertyInfo<String> JwtIssuer = RegisterProperty<String>(typeof(GatewayMediaServer), new PropertyInfo<String>("JwtIssuer", jaltaRen.Configuration.BusinessObjects.Properties.Resources.JwtIssuer, string.Empty, RelationshipTypes.Child) { FieldName = "JwtIssuer", FieldType = typeof(string) });

            /// <summary>
            /// The common entity properties are registered here too. ID and the audit fields use
            /// column names that differ from their property names: Pkey, CreatedOn, ModifiedOn and
            /// ModifiedBy.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(GatewayMediaServer), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<String> Name = RegisterProperty<String>(typeof(GatewayMediaServer), new PropertyInfo<String>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(GatewayMediaServer), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(GatewayMediaServer), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<String> CreatedBy = RegisterProperty<String>(typeof(GatewayMediaServer), new PropertyInfo<String>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<String> LastModifiedBy = RegisterProperty<String>(typeof(GatewayMediaServer), new PropertyInfo<String>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(GatewayMediaServer), new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });


            static object sync = new object();
            static object lLookupSync = new object();
            /// <summary>
            /// Built on the first GetAll call and shared by every call after it.
            /// </summary>
            static IDictionary<String, IPropertyInfo> mPropInfoLookup = null;
            public static IPropertyInfo GetBy(String propertyName)
            {
                // Uses the dictionary indexer, so an unknown property name raises
                // KeyNotFoundException instead of returning null.
                return GetAll()[propertyName];
            }

            public static IDictionary<String, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<String, IPropertyInfo>();
                        // Keyed by property name; if two registrations share a name, the later one
                        // overwrites the earlier.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                // The cached dictionary itself is returned, not a copy, so a caller that changes
                // it changes the shared lookup.
                return mPropInfoLookup;
            }
        }
        #endregion

        #region Member variables

        #region MBG related
        private GatewayMediaServerType mServerType = GatewayMediaServerType.None;
        private String mServerDomain = "";
        /// <summary>
        /// Default for a new object; LoadFields replaces it with the stored value.
        /// </summary>
        private int mServerPort = 5063;
        private String mConsumerId = "";
        private String mSharedSecret = "";
        private String mAdminUsername = "";
        private String mAdminPassword = "";
        /// <summary>
        /// Holds the password as last loaded or last encrypted; OnBeforeSave compares against it to
        /// decide whether the current value still needs encryption.
        /// </summary>
        private String mStoredAdminPassword = "";
        /// <summary>
        /// Write-back starts enabled on a new object.
        /// </summary>
        private bool mWriteBack = true;
        #endregion

        #region OpenScape SBC related
        private String mOauthToken = "";
        private String mOauthTokenSecret = "";
        private String mJwtIssuer = "";
        #endregion
        #endregion
    }

    [Serializable]
    public class GatewayMediaServerCollection : EntityCollection<GatewayMediaServerCollection, GatewayMediaServer>
    {
        /// <summary>
        /// Reads the table name registered by the entity's static constructor instead of repeating
        /// the literal.
        /// </summary>
        protected override String TableName { get { return Entity<GatewayMediaServer>.TableName; } }

        public GatewayMediaServerCollection() { }
        private GatewayMediaServerCollection(System.Data.IDataReader aDataReader) : base(aDataReader) { }
        /// <summary>
        /// Internal factory over a data reader; the reader constructor itself is private.
        /// </summary>
        internal static GatewayMediaServerCollection Get(System.Data.IDataReader aDataReader) { return new GatewayMediaServerCollection(aDataReader); }

        protected override GatewayMediaServerCollection WhereAssociatedToSite()
        {
            // Site filtering is delegated to the shared Helper clause for standard site
            // association.
            return Helper.WhereStandardAssociatedToSiteClause<GatewayMediaServerCollection, GatewayMediaServer>(this);
        }
    }
}
