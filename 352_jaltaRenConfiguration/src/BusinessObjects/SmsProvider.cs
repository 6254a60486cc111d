/*
 * Entity for an SMS provider row in tblConfig_SmsProvider, holding a name, a site reference and a
 * DataTable of provider settings that is written to the database as a string. The static
 * constructor registers property metadata and a converter that turns the table into a string;
 * reading goes through LoadSmsProviderInfo instead. A RowChanged handler stays attached to the
 * current table, so edits to its rows mark the entity changed. Validation requires a name, a
 * table, a non-empty value in every row and a phone number that no other provider uses. After each
 * insert, update or delete, an UpdateSmsServiceProvidersCommand is executed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Web.UI.WebControls;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.ProviderInfo;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Reflection;
using Csla.Serialization;
using Csla.Validation;


namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Sms Provider Information
    /// </summary>
    [Serializable]
    public class SmsProvider : Entity<SmsProvider>
    {
        #region Object key values

        /// <summary>
        /// Settings table; it stays null until it is assigned or loaded. The setter and
        /// LoadSmsProviderInfo move the RowChanged handler so it is only ever attached to the table
        /// held here.
        /// </summary>
        DataTable mProviderInfo = null;

        /// <summary>
        /// Value column name the idneifies value row
        /// </summary>
        const string mValueColumnIdentifier = "Value";
        #endregion

        #region Constructor
        public static SmsProvider New()
        {
            // Gives the new provider a fresh random id and creates it through the data portal.
            return New(Guid.NewGuid());
        }

        public static SmsProvider New(Guid aId)
        {
            var returnVal = DataPortal.Create<SmsProvider>(aId);

            // AssignSiteIfTenanting may fill in the site reference on the created object before it
            // is returned.
            AssignSiteIfTenanting(returnVal);

            return returnVal;
        }
        public SmsProvider(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        public SmsProvider(Guid aId) : base(aId) { }

        public SmsProvider() { }
        #endregion

        #region Overrides

        /// <summary>
        /// Runs once before the type is first used. Properties.Initialize also triggers the nested
        /// Properties static constructor, so every PropertyInfo is registered before Initialize
        /// copies field names from them.
        /// </summary>
        static SmsProvider()
        {
            SetTableName("tblConfig_SmsProvider");
            #region Control Setup

            Properties.Initialize();
			// Write direction: a null table stays null, and any other table becomes a string
			// through DataSetUtil.ToString. The reverse direction throws NotSupportedException, so
			// a stored string is turned back into a table only by LoadSmsProviderInfo.
			PropertyConverter.GetInstance().Register(Properties.ProviderInfo, aConnectionInfo => {
                if (aConnectionInfo == null) return null;
                return DataSetUtil.ToString(aConnectionInfo);
			}, aString => {
                throw new NotSupportedException();
			});
			#endregion
        }

        /// <summary>
        /// Contains the provider information for this SMS provider
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("ProviderInfo", FieldType = typeof(string), DefaultValue = "null")]
        public DataTable ProviderInfo
        {
            get
            {
                return mProviderInfo;
            }
            set
            {
                // Tables are compared with DataSetUtil.AreEqual. Assigning a table that compares
                // equal keeps the old instance and its handler and raises no change.
                if (!DataSetUtil.AreEqual(mProviderInfo, value))
                {
                    // The handler is taken off the old table first, so later edits to a replaced
                    // table no longer mark this provider changed.
                    UnmonitorConnectionInfo(mProviderInfo);
                    mProviderInfo = value;
                    MonitorConnectionInfo(mProviderInfo);
                    PropertyHasChanged(Properties.ProviderInfo);
                }
            }
        }

        /// <summary>
        /// Overridden only to attach the PropertyMetadata that maps Name to the Name column.
        /// </summary>
        [PropertyMetadata("Name")]
        public override string Name
        {
            get { return base.Name; }

            set { base.Name = value; }
        }

        /// <summary>
        /// Overridden only to map SiteRefId to the FKSite column.
        /// </summary>
        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get { return base.SiteRefId; }

            set { base.SiteRefId = value; }
        }

        #endregion

        #region Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            #region Conditional business rules
            // The counter is passed as the third AddRule argument, so the three rules get the
            // values 0, 1 and 2 in the order they are added.
            int ruleCounter = 0;
            ValidationRules.AddRule<SmsProvider, RuleArgs>(Util.CommonRules.StringRequired, new RuleArgs(Properties.Name)
            {
                Description = Resources.ErrorNameRequired
            }, ruleCounter);
            ruleCounter++;

            // Null check on ProviderInfo; AllValueRequireValues below also fails on null with the
            // same Invalid_EmptyField text.
            ValidationRules.AddRule<SmsProvider, RuleArgs>(Util.CommonRules.NullValueValdation, new RuleArgs(Properties.ProviderInfo)
            {
                Description = Resources.Invalid_EmptyField
            }, ruleCounter);
            ruleCounter++;

            // Row-level rule. It may replace args.Description with a more specific message, as
            // shown in AllValueRequireValues.
            ValidationRules.AddRule<SmsProvider, RuleArgs>(AllValueRequireValues, new RuleArgs(Properties.ProviderInfo)
            {
                Description = Resources.Invalid_EmptyField
            }, ruleCounter);
            ruleCounter++;
            #endregion
        }
        #endregion

        #region Constraints

        /// <summary>
        /// Returns an array of Constraint values to be used by the base instance when querying the database
        /// </summary>
        /// <returns></returns>
        protected override string[] ConstraintValues()
        {
			// The only constraint value handed to the base is the table name.
			return new[] { GetTableName() };
        }
        #endregion

        #region Override Methods


        /// <summary>
        /// Return Tthe Table name for this table
        /// </summary>
        /// <returns></returns>
        protected override string GetTableName()
        {
            // Same literal that the static constructor passes to SetTableName.
            return "tblConfig_SmsProvider";
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // The settings column is read as a string by its registered field name,
            // "ProviderInfo". An empty or null value leaves mProviderInfo untouched.
            LoadSmsProviderInfo(aQueryResult.GetField<string>(Properties.ProviderInfo.Name));
            // Site and name go through the property setters, unlike the settings table, which
            // LoadSmsProviderInfo assigns to the field directly.
            SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);
            Name = aQueryResult.GetField<string>(Properties.Name);
		}
	    protected override void AdditionalParams(IDictionary<string, object> aParams)
	    {
            // The DataTable itself is handed to AddParamTo together with its property info.
            AddParamTo(aParams, Properties.ProviderInfo, ProviderInfo);

            AddParamTo(aParams, Properties.SiteRefId, SiteRefId);

            AddRedundantParams(aParams);
        }

        /// <summary>
        /// Called after insert or update commands are run.  
        /// replicates the call to SaveSelf and if successful, calls InsertComplete.  
        /// Override in CommonBusinessBase to flag Performance to recalculate after changes are made.
        /// </summary>
        /// <param name="aConnection">Active database connection</param>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            base.InsertUpdateQueryPostOp(aConnection);
            // Runs after the base post-operation, so the SMS service command is executed after
            // each insert or update handled here.
            UpdateSmsService();
        }

        protected override void DeleteCommandPostOp(IDbConnection connection)
        {
            base.DeleteCommandPostOp(connection);
            // Deletions notify the SMS service the same way that inserts and updates do.
            UpdateSmsService();
        }

        static void UpdateSmsService()
        {
            // Synchronous data-portal call; it returns only after the command has executed.
            DataPortal.Execute(new UpdateSmsServiceProvidersCommand());
        }

        /// <summary>
        /// Check if all value have vales
        /// </summary>
        /// <param name="target">Target Connection</param>
        /// <param name="args">Validation Message</param>
        static bool AllValueRequireValues(SmsProvider target, RuleArgs args)
        {
            bool returnValue = true;
            var providerInfo = target.ProviderInfo;

            // A null table fails with the description the rule was registered with,
            // Invalid_EmptyField.
            if (target.ProviderInfo == null)
            {
                returnValue = false;
            }
            else {

                // Each run of this rule loads every SmsProvider from the database. Providers with
                // the target's ID are excluded, and each remaining one is wrapped in a
                // ProviderInfo built from its settings table and name.
                var allProviders = new SmsProviderCollection().Load();
                var allProviderInfos = allProviders.Where(provider => provider.ID != target.ID).Select(provider => new ProviderInfo.ProviderInfo(provider.ProviderInfo, provider.Name)).ToList();
                foreach (DataRow connectionItems in providerInfo.Rows)
                {
                    // A row passes only when DataSetUtil.IsAccessible accepts it and its "Value"
                    // column holds a non-empty string. The first failing row stops the loop with
                    // NoEmptyValuesAllowed.
                    returnValue = DataSetUtil.IsAccessible(connectionItems) && !string.IsNullOrEmpty(connectionItems[mValueColumnIdentifier] as string);

                    if (!returnValue)
                    {
                        args.Description = Resources.NoEmptyValuesAllowed;
                        break;
                    }
                    else if (connectionItems.ItemArray.Contains("PhoneNumber"))
                    {
                        foreach (var info in allProviderInfos)
                        {
                            // Providers with the same name as the target are skipped unless the
                            // target is new. For example, when saving an existing "Main", another
                            // provider named "Main" with the same number is not flagged; when
                            // saving a new "Main", it is flagged.
                            if (target.Name != info.Name || target.IsNew)
                            {
                                // Exact, case-sensitive string comparison against the other
                                // provider's PhoneNumber. A match fails at once with
                                // PhoneNumberUsedError.
                                returnValue = info.PhoneNumber != (connectionItems[mValueColumnIdentifier] as string);
                                if (!returnValue)
                                {
                                    args.Description = Resources.PhoneNumberUsedError;
                                    return returnValue;
                                }
                            }
                        }

                    }
                }
            }
            // True when the table exists and every row passed. A table with no rows also returns
            // true, because the loop never runs.
            return returnValue;
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Null-safe, so a null table can be passed from either the setter or the loader.
        /// </summary>
        void MonitorConnectionInfo(DataTable connectionInfo)
        {
            if (connectionInfo != null)
            {
                connectionInfo.RowChanged += ConnectionUpdated;
            }
        }

        /// <summary>
        /// Any added, changed or deleted row in the watched table raises a change on ProviderInfo,
        /// even though the table reference itself is unchanged.
        /// </summary>
        void ConnectionUpdated(object sender, DataRowChangeEventArgs dataRowChangeEventArgs)
        {
            PropertyHasChanged(Properties.ProviderInfo);
        }

        /// <summary>
        /// Must be given the same table that MonitorConnectionInfo was called with, or the handler
        /// stays attached to it.
        /// </summary>
        void UnmonitorConnectionInfo(DataTable connectionInfo)
        {
            if (connectionInfo != null)
            {
                connectionInfo.RowChanged -= ConnectionUpdated;
            }
        }

        /// <summary>
        /// An empty or null stored string leaves the table as it was, null when new, and the field
        /// is set directly, so loading raises no change; the rows of the loaded table are watched.
        /// </summary>
        void LoadSmsProviderInfo(string providerString)
        {
            if (!string.IsNullOrEmpty(providerString))
            {
                UnmonitorConnectionInfo(mProviderInfo);
                mProviderInfo = ProviderInfoUtil.Deserialize(providerString);
                MonitorConnectionInfo(mProviderInfo);
            }
		}
		#endregion

        /// <summary>
        /// Static registry of this entity's PropertyInfo objects, with a lookup by property name.
        /// </summary>
        public static class Properties
        {
            static SmsProvider local;
            static readonly object sync = new object();

            /// <summary>
            /// Uses Local property to reference a local SmsProvider object to force default instantiation.
            /// </summary>
            static SmsProvider Local
            {
                // Creates an SmsProvider on first access; GetAll uses its FieldManager to list the
                // registered properties.
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new SmsProvider();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Filled once, on the first GetAll call, under lLookupSync, and reused by later calls.
            /// </summary>
            static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            static readonly object lLookupSync = new object();

            public static PropertyInfo<DataTable> ProviderInfo;
            public static PropertyInfo<Guid> SiteRefId;
            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;

            /// <summary>
            /// Initializes 
            /// </summary>
            internal static void Initialize()
            {
                // Copies this class's column names for Name and ID ("Name" and "Pkey") onto the
                // base Entity<SmsProvider> properties, so base queries use the same columns.
                Entity<SmsProvider>.Properties.Name.FieldName = Name.FieldName;
                Entity<SmsProvider>.Properties.ID.FieldName = ID.FieldName;
            }
            static Properties()
            {
				// FieldName maps each property to its column, for example SiteRefId to FKSite, ID
				// to Pkey and LastModified to ModifiedOn. ProviderInfo is declared with FieldType
				// string, although its property type is DataTable.
				ProviderInfo = RegisterProperty(typeof(SmsProvider), new PropertyInfo<DataTable>("ProviderInfo", "ProviderInfo", null, RelationshipTypes.Child) {FieldName = "ProviderInfo" , FieldType = typeof(string)});
				SiteRefId = RegisterProperty(typeof(SmsProvider), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.Child) {FieldName = "FKSite" , FieldType = typeof(Guid)});
				ID = RegisterProperty(typeof(SmsProvider), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) {FieldName = "Pkey" , FieldType = typeof(Guid)});
				Name = RegisterProperty(typeof(SmsProvider), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) {FieldName = "Name" , FieldType = typeof(string)});
				Created = RegisterProperty(typeof(SmsProvider), new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child) {FieldName = "CreatedOn" , FieldType = typeof(DateTime)});
				LastModified = RegisterProperty(typeof(SmsProvider), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child) {FieldName = "ModifiedOn" , FieldType = typeof(DateTime)});
				CreatedBy = RegisterProperty(typeof(SmsProvider), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) {FieldName = "CreatedBy" , FieldType = typeof(string)});
				LastModifiedBy = RegisterProperty(typeof(SmsProvider), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) {FieldName = "ModifiedBy" , FieldType = typeof(string)});
			}

            public static IPropertyInfo GetBy(string propertyName)
            {
                // Keys are property names such as "SiteRefId", not column names. An unknown name
                // throws KeyNotFoundException from the dictionary indexer.
                return GetAll()[propertyName];
            }
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    {
                        if (mPropInfoLookup == null)
                        {
                            mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                            // Each entry is keyed by its PropertyInfo Name; a later entry with the
                            // same name overwrites an earlier one.
                            Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                        }
                    }
                }

                return mPropInfoLookup;
            }
        }
    }
}
