/*
 * Defines a SIP gateway entity stored in tblEnterprise_Gateway, adding proxy, protocol, username
 * and password fields to the name, ID and audit fields handled by the Entity base. The static
 * constructor sets the table and device type, then copies the Name and ID column names into the
 * base property metadata before any instance is used. Properties are registered as CSLA
 * PropertyInfo objects, and validation rules check name format and uniqueness and require the
 * remaining text fields. On save a changed password is encrypted and the four fields are sent as
 * extra parameters. A SIPGatewayWriteBackAdapter mirrors each insert or update afterwards and each
 * delete beforehand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.MediaSync.SIP;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Security;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects.SIP
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public class Gateway : Entity<Gateway>
    {
        #region Custom Properties

        private string mUsername;
        private string mPassword;
        private string mProxy;
        /// <summary>
        /// New instances start with UDP selected; LoadFields replaces this with the stored value.
        /// </summary>
        private bool mIsProtocolUDP = true;

        /// <summary>
        /// Holds the Name as it stood when LoadFields ran; only this class can set it.
        /// </summary>
        public string PreviousName
        {
            get;
            private set;
        }

        [PropertyMetadata("Proxy")]
        public string Proxy
        {
            get => mProxy;
            // Each setter goes through the base SetPropertyValue with the matching registered
            // PropertyInfo instead of assigning the field directly.
            set => SetPropertyValue(ref mProxy, value, Properties.Proxy);
        }

        [PropertyMetadata("IsProtocolUDP")]
        public bool IsProtocolUDP
        {
            get => mIsProtocolUDP;
            set => SetPropertyValue(ref mIsProtocolUDP, value, Properties.IsProtocolUDP);
        }

        [PropertyMetadata("Username")]
        public string Username
        {
            get => mUsername;
            set => SetPropertyValue(ref mUsername, value, Properties.Username);
        }
        [PropertyMetadata("Password")]
        public string Password
        {
            get => mPassword;
            set => SetPropertyValue(ref mPassword, value, Properties.Password);
        }

        #endregion

        #region Constructors

        public Gateway(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {
        }

        /// <summary>
        /// Each access builds a new instance through the private constructor, so callers never
        /// share one.
        /// </summary>
        public static Gateway EmptyGateway => new Gateway();

        internal Gateway(Guid id) : base(id)
        {
        }

        #endregion

        #region Static Constructors

        /// <summary>
        /// Runs once before Gateway is first used; Properties.Initialize must run here so the base
        /// entity's Name and ID metadata point at this table's Name and Pkey columns.
        /// </summary>
        static Gateway()
        {
            SetTableName("tblEnterprise_Gateway");
            mDeviceType = DeviceTypes.SIP; 

            Properties.Initialize();
        }

        #endregion

        #region Properties Metadata

        public static class Properties
        {
            /// <summary>
            /// Instance created on demand by Local and used only to ask its field manager for the
            /// registered properties.
            /// </summary>
            private static Gateway local;

            public static PropertyInfo<System.String> Proxy = RegisterProperty<System.String>(typeof(Gateway), new PropertyInfo<System.String>("Proxy", "Proxy", String.Empty, RelationshipTypes.PrivateField) { FieldName = "Proxy", FieldType = typeof(System.String) });
            public static PropertyInfo<System.Boolean> IsProtocolUDP = RegisterProperty<System.Boolean>(typeof(Gateway), new PropertyInfo<System.Boolean>("IsProtocolUDP", "IsProtocolUDP", false, RelationshipTypes.PrivateField) { FieldName = "IsProtocolUDP", FieldType = typeof(System.Boolean) });
            public static PropertyInfo<System.String> Username = RegisterProperty<System.String>(typeof(Gateway), new PropertyInfo<System.String>("Username", Resources.Username, String.Empty, RelationshipTypes.PrivateField) { FieldName = "Username", FieldType = typeof(System.String) });
            public static PropertyInfo<System.String> Password = RegisterProperty<System.String>(typeof(Gateway), new PropertyInfo<System.String>("Password", Resources.Password, String.Empty, RelationshipTypes.PrivateField) { FieldName = "Password", FieldType = typeof(System.String) });
            /// <summary>
            /// FieldName values are column names: ID maps to Pkey, and the audit dates map to
            /// CreatedOn and ModifiedOn.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(Gateway), new PropertyInfo<Guid>("ID", "ID", default(System.Guid), RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
            public static PropertyInfo<System.String> Name = RegisterProperty<System.String>(typeof(Gateway), new PropertyInfo<String>("Name", Resources.Name, String.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(System.String) });
            public static PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(typeof(Gateway), new PropertyInfo<System.DateTime>("Created", Resources.Created, default(System.DateTime), RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
            public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(typeof(Gateway), new PropertyInfo<System.DateTime>("LastModified", Resources.LastModified, default(System.DateTime), RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
            public static PropertyInfo<System.String> CreatedBy = RegisterProperty<System.String>(typeof(Gateway), new PropertyInfo<System.String>("CreatedBy", Resources.CreatedBy, String.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(System.String) });
            public static PropertyInfo<System.String> LastModifiedBy = RegisterProperty<System.String>(typeof(Gateway), new PropertyInfo<System.String>("LastModifiedBy", Resources.LastModifiedBy, String.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(System.String) });
            public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(Gateway), new PropertyInfo<System.Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });

            private static Gateway Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Gateway();
                        }
                    }

                    return local;
                }
            }

            internal static void Initialize()
            {
                // Copies this type's column names onto the shared base metadata, so the base ID
                // property uses Pkey.
                Entity<Gateway>.Properties.Name.FieldName = Name.FieldName;
                Entity<Gateway>.Properties.ID.FieldName = ID.FieldName;
            }

            private static readonly object sync = new object();

            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static readonly object lLookupSync = new object();

            /// <summary>
            /// Uses the Dictionary indexer, so a name that was never registered throws
            /// KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // Built once under lLookupSync from the registered properties and keyed by
                    // property name; a later property with the same name replaces the earlier
                    // entry.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }

                // Every caller gets the same dictionary instance.
                return mPropInfoLookup;
            }
        }

        #endregion

        #region Validation Rules

        protected override string[] ConstraintValues()
        {
            return new string[0];         
        }

        public override void OnBeforeSave()
        {
            //Encrypt The Password
            base.OnBeforeSave();
            // Encryption happens only when the changed-property list contains "PASSWORD", so an
            // unchanged loaded password is passed on exactly as it was loaded.
            if(ChangedProperties.Contains("PASSWORD"))
            {
                mPassword = SecurityUtils.Encrypt(mPassword);
            }
        }
        
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The last argument is the CSLA rule priority; lower priorities run first, so the
            // empty-name and format checks (1) come before the uniqueness lookup (2).
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Name.Name, RuleSeverity.Error, Resources.ErrorEmptyName), 1); //Simple Check For empty String
			
            ValidationRules.AddRule<Gateway, RuleArgs>(DoesNameContainSpecialCharacters, new RuleArgs(Properties.Name.Name, RuleSeverity.Error, Resources.NameCanNotContainSpecialCharacters), 1);
            ValidationRules.AddRule<Gateway, RuleArgs>(IsNameUnique, new RuleArgs(Properties.Name.Name, RuleSeverity.Error, Resources.UniqueNameRequired), 2);
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Username.Name, RuleSeverity.Error, Resources.ErrorUsernameRequired), 3);
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Password.Name, RuleSeverity.Error, Resources.ErrorPasswordRequired), 4);
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Proxy.Name, RuleSeverity.Error, Resources.ErrorEmptyProxy), 1);
                          
        }

        private static bool IsNameUnique(Gateway target, RuleArgs e)
        {
            // Excludes the gateway itself by ID, so re-saving an existing gateway does not clash
            // with its own name.
            var uniqueNames = LookUpManager.Gateways.Where(gw => !gw.ID.Equals(target.ID)).ToList();
            // The comparison ignores case: if a gateway named "Edge-1" exists, a different gateway
            // named "edge-1" fails this rule.
            return !uniqueNames.Any( gw => string.Equals(gw.Name, target.Name, System.StringComparison.InvariantCultureIgnoreCase));
        }

        private static bool DoesNameContainSpecialCharacters(Gateway target, RuleArgs e)
        {
            // Allows only letters, digits, hyphen, underscore and dot; "gw_01.a" passes and "gw
            // 01" fails on the space. The pattern also matches an empty name, which the
            // StringRequired rule catches instead.
            string regExPattern = @"^[a-zA-Z0-9-_.]*$";
            var ruleArgs = new CommonRules.RegExRuleArgs(Properties.Name.Name, regExPattern);
            // Returns true when the name matches the pattern, which counts as passing this rule.
            return CommonRules.RegExMatch(target, ruleArgs);
        }

        #endregion

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            mUsername = aQueryResult.GetField<string>(Properties.Username);
            mPassword = aQueryResult.GetField<string>(Properties.Password);
            mProxy = aQueryResult.GetField<string>(Properties.Proxy);
            mIsProtocolUDP = aQueryResult.GetField<bool>(Properties.IsProtocolUDP);
            PreviousName = Name;
        }

        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            base.InsertUpdateQueryPostOp(aConnection);
            // After the base post-operation, the saved gateway is written through
            // SIPGatewayWriteBackAdapter; the open connection is not passed to the adapter.
            new SIPGatewayWriteBackAdapter().Write(this);
        }

        protected override void DeleteCommandPreOp(EntityCriteria aCriteria, IDbCommand aCommand)
        {
            // The adapter removes the gateway taken from the criteria before the delete command
            // runs; the base pre-operation is not called here.
            new SIPGatewayWriteBackAdapter().Delete(aCriteria.Entity);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.Username, Username);
            // Password is read from the field at this point, which OnBeforeSave may already have
            // replaced with its encrypted form.
            AddParamTo(aParams, Properties.Password, Password);
            AddParamTo(aParams, Properties.Proxy, Proxy);
            AddParamTo(aParams, Properties.IsProtocolUDP, IsProtocolUDP);
        }

        public override EntityCriteria GetDeleteCriteria()
        {
            var criteria = base.GetDeleteCriteria();
            criteria.SupportsBatchDelete = false;
            return criteria;
        }

        private Gateway() { /* require use of factory method */ }
    }

    #region Collection

    /// <summary>
    /// List of gateways that reads its rows from a data reader through Get and uses the same table
    /// name as the Gateway entity.
    /// </summary>
    [Serializable]
    public class GatewayCollection : EntityCollection<GatewayCollection, Gateway>
    {
        public GatewayCollection() { }
        private GatewayCollection(IDataReader aDataReader) : base(aDataReader) { }

        internal static GatewayCollection Get(IDataReader aDataReader)
        {
            return new GatewayCollection(aDataReader);
        }

        protected override string TableName => Entity<Gateway>.TableName;
    }
    
    #endregion
}
