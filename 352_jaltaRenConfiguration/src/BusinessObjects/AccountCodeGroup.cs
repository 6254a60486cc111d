/*
 * Models a group of account codes stored in tblConfig_AccountCodeGroup, with a required Reporting
 * string alongside the inherited name, ID and audit fields. It also manages which AccountCode rows
 * belong to the group through the tblConfig_AccountCodeGroupMembers link table. The static
 * constructor sets the shared Entity<AccountCodeGroup> table name and device type, then calls
 * Properties.Initialize. Properties holds the registered property descriptors, each mapping a
 * property to its database column, and serves them by name from a lazily built dictionary. Member
 * and non-member loads apply name ordering and a filter before deferring to base paging, and the
 * member add and delete commands take their link-table parameters from the constants at the end of
 * the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla.Validation;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Serializable is needed because CSLA business objects are serialized when the data portal
    /// moves them between client and server.
    /// </summary>
    [Serializable()]
    public class AccountCodeGroup : EntityMembership<AccountCodeGroup, AccountCode, AccountCodeCollection>
    {
        /// <summary>
        /// Backing field for Reporting, kept outside the CSLA field manager and filled by
        /// LoadFields; it starts empty so the setter's Equals call never runs on null.
        /// </summary>
        private String m_reporting = String.Empty;

        /// <summary>
        /// Runs once, before the type is first used; the table name and device type are set before
        /// Initialize copies column names onto the same static Entity&lt;AccountCodeGroup&gt;
        /// metadata.
        /// </summary>
        static AccountCodeGroup()
        {
            Entity<AccountCodeGroup>.SetTableName("tblConfig_AccountCodeGroup");
            Entity<AccountCodeGroup>.mDeviceType = jaltaRen.Lookup.DeviceTypes.Site;
            // Calling into Properties runs its static field initializers first, so every
            // PropertyInfo below is registered before Initialize reads Name and ID.
            Properties.Initialize();
        }

        /// <summary>
        /// Each descriptor pairs a property name with its column in FieldName, so SiteRefId reads
        /// and writes column FKSite and ID reads and writes column Pkey.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Static reference to the singleton 
            /// </summary>
            private static AccountCodeGroup Local
            {
                // Creates the instance on first access; it exists only so GetAll can reach a
                // FieldManager.
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new AccountCodeGroup();
                        }
                    }
                    return local;
                }
            }
            private static AccountCodeGroup local;
            private static object sync = new object();

            /// <summary>
            /// This will force this class to make sure all fields are set correctly.
            /// </summary>
            internal static void Initialize()
            {
                // make sure that the virtual table is always mapped onto the right field names
                Entity<AccountCodeGroup>.Properties.Name.FieldName = Name.FieldName;
                // After this, base-class queries on ID use column Pkey and queries on Name use
                // column Name.
                Entity<AccountCodeGroup>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Reporting value of this AccountCodeGroup
            /// </summary>
            public static PropertyInfo<String> Reporting = RegisterProperty<String>(
                typeof(AccountCodeGroup),
                new PropertyInfo<String>(
                    "Reporting",
                    Resources.Reporting,
                    String.Empty,
                    RelationshipTypes.Child
                    )
                {
                    FieldName = "Reporting",
                    FieldType = typeof(String)
                });


            /// <summary>
            /// This property's value is the foreign reference to Site
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(
                typeof(AccountCodeGroup),
                new PropertyInfo<Guid>(
                    "SiteRefId",
                    Resources.SiteRefId,
                    Guid.Empty,
                    RelationshipTypes.Child
                    )
                {
                    FieldName = "FKSite",
                    FieldType = typeof(Guid)
                });

            /// <summary>
            /// Unique Identifier reference for the table
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>
                    (typeof(AccountCodeGroup), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.Child)
                {
                    FieldName = "Pkey",
                    FieldType = typeof(Guid)
                });


            /// <summary>
            /// Name of this AccountCodeGroup
            /// </summary>
            public static PropertyInfo<String> Name = RegisterProperty<String>(
                typeof(AccountCodeGroup),
                new PropertyInfo<String>(
                    "Name",
                    Resources.Name,
                    String.Empty,
                    RelationshipTypes.Child
                    )
                {
                    FieldName = "Name",
                    FieldType = typeof(String)
                });

            /// <summary>
            /// Created, LastModified, CreatedBy and LastModifiedBy map to the CreatedOn,
            /// ModifiedOn, CreatedBy and ModifiedBy columns. Their values are also written into
            /// every member-insert command by SetupAddedMemberCommand.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(
                            typeof(AccountCodeGroup),
                            new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue, RelationshipTypes.Child)
                {
                    FieldName = "CreatedOn",
                    FieldType = typeof(DateTime)
                });

            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(
                            typeof(AccountCodeGroup),
                            new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue, RelationshipTypes.Child)
                {
                    FieldName = "ModifiedOn",
                    FieldType = typeof(DateTime)
                });

            public static PropertyInfo<String> CreatedBy = RegisterProperty<String>(
                typeof(AccountCodeGroup),
                new PropertyInfo<String>("CreatedBy", Resources.CreatedBy, String.Empty, RelationshipTypes.Child)
                {
                    FieldName = "CreatedBy",
                    FieldType = typeof(String)
                });

            public static PropertyInfo<String> LastModifiedBy = RegisterProperty<String>(
                typeof(AccountCodeGroup),
                new PropertyInfo<String>("LastModifiedBy", Resources.LastModifiedBy, String.Empty, RelationshipTypes.Child)
                {
                    FieldName = "ModifiedBy",
                    FieldType = typeof(String)
                });

            /// <summary>
            /// Guards the one-time build of mPropInfoLookup in GetAll.
            /// </summary>
            private static object lLookupSync = new object();
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Lookup for property infos by name
            /// </summary>
            /// <param name="propertyName">Name of the property</param>
            /// <returns>Associated property info with <paramref name="propertyName"/></returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Looks up by property name, not column name: GetBy("SiteRefId") succeeds, but
                // GetBy("FKSite") throws KeyNotFoundException from the dictionary indexer.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the dictionary once under the lock and hands the same instance to every
            /// caller afterwards.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Each entry is stored with the indexer, so if two registered properties
                        // share a name the later one replaces the earlier one.
                        Local.FieldManager.GetRegisteredProperties()
                            .ForEach
                                (aInfo =>
                                    mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }

        }

        #region constructors

        /// <summary>
        /// Parameterless constructor, private, used here by Properties.Local.
        /// </summary>
        private AccountCodeGroup()
            : base()
        { }

        internal AccountCodeGroup(Guid id)
            : base(id)
        { }

        /// <summary>
        /// Creates a new instance from the query result
        /// </summary>
        /// <param name="aResult"></param>
        /// <param name="aIsChild"></param>
        public AccountCodeGroup(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }
        #endregion

        #region properties
        /// <summary>
        /// Only the Reporting property is shown with an explicit backing field; its value travels
        /// to the database through AdditionalParams and back through LoadFields.
        /// </summary>
        [PropertyMetadata("Reporting")]
        public String Reporting
        {
            get { return m_reporting; }
            set
            {
                // A null value becomes empty, so Equals can be called on it and the StringRequired
                // rule sees an empty string instead of null.
                if (value == null) value = String.Empty;
                // PropertyHasChanged fires only on a real change: assigning "A" twice in a row
                // raises it once.
                if (!m_reporting.Equals(value))
                {
                    m_reporting = value;
                    PropertyHasChanged(AccountCodeGroup.Properties.Reporting.Name);
                }
            }
        }

        #endregion

        #region base implementation overrides

        /// <summary>
        /// Sets the ordering and filter on the Members query before the base class fetches the
        /// requested page. The only difference from LoadNonMembers is the second argument to Where,
        /// which is false here and true there.
        /// </summary>
        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            // set the order by
            Members.OrderBy(Properties.Name).Where(this, false);
            base.LoadMembers(aPageIndex, aPageSize);
        }

        public override void LoadNonMembers(int aPageIndex, int aPageSize)
        {
            // set the order by
            NonMembers.OrderBy(Properties.Name).Where(this, true);
            base.LoadNonMembers(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Reapplies the name ordering and member filter before the base save handling, so a
        /// members list fetched afterwards comes back ordered.
        /// </summary>
        public override void OnAfterSave(AccountCodeGroup updatedItem)
        {
            // reload the members list ordered
            Members.OrderBy(Properties.Name).Where(this, false);
            base.OnAfterSave(updatedItem);
        }

        protected override string MembersTableName
        {
            get { return membersTableName; }
        }

        /// <summary>
        /// Adds two Error-severity rules at priority 1, one each for Name and Reporting, so saving
        /// a group with either field empty fails validation.
        /// </summary>
        protected override void AddBusinessRules()
        {
            RuleArgs lArgs = new RuleArgs("Name", RuleSeverity.Error);
            // The message is built from a resource format string and the field's display name.
            lArgs.Description = String.Format(Resources.Invalid_EmptyField, Resources.Name);
            ValidationRules.AddRule(Util.CommonRules.StringRequired, lArgs, 1);
            lArgs = new RuleArgs("Reporting", RuleSeverity.Error);
            lArgs.Description = String.Format(Resources.Invalid_EmptyField, Resources.Reporting);
            ValidationRules.AddRule(Util.CommonRules.StringRequired, lArgs, 1);
        }

        /// <summary>
        /// Adds Reporting to the save parameters under its registered descriptor, then appends the
        /// further parameters that AddRedundantParams supplies.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.Reporting, Reporting);
            AddRedundantParams(aParams);
        }

        /// <summary>
        /// The base fields load first. Reporting is then assigned straight to the backing field, so
        /// loading it does not raise PropertyHasChanged.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);
            m_reporting = aQueryResult.GetField<String>(Properties.Reporting);
        }

        /// <summary>
        /// Returns the table name and the Reporting value as the group's constraint values.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Reporting };
        }

        #endregion

        #region Child members handling

        /// <summary>
        /// The link-table column that holds the member AccountCode's key.
        /// </summary>
        protected override string ChildIdField
        {
            get { return AccountCodeRefIdField; }
        }

        /// <summary>
        /// The link-table column that holds this group's key.
        /// </summary>
        protected override string ParentIdField
        {
            get { return AccountCodeGroupRefIdField; }
        }

        protected override void SetupDeleteItemCommand(IDbCommand aCommand, AccountCode aDeletedItem)
        {
            mDbWrapper.SetParamValue(aCommand, "@" + AccountCodeGroupFKField, ID);
            mDbWrapper.SetParamValue(aCommand, "@" + AccountCodeFKField, aDeletedItem.ID);
        }

        /// <summary>
        /// Besides the two keys, the insert records the group's own audit values, not the member's,
        /// as the link row's created and modified data.
        /// </summary>
        protected override void SetupAddedMemberCommand(IDbCommand aCommand, AccountCode aMember)
        {
            mDbWrapper.SetParamValue(aCommand, "@" + AccountCodeGroupFKField, ID);
            mDbWrapper.SetParamValue(aCommand, "@" + AccountCodeFKField, aMember.ID);
            mDbWrapper.SetParamValue<DateTime>(aCommand, Properties.Created, Created);
            mDbWrapper.SetParamValue<String>(aCommand, Properties.CreatedBy, CreatedBy);
            mDbWrapper.SetParamValue<DateTime>(aCommand, Properties.LastModified, LastModified);
            mDbWrapper.SetParamValue<String>(aCommand, Properties.LastModifiedBy, LastModifiedBy);
        }

        /// <summary>
        /// Returns the AccountCodeGroupMembers type declared below, which has no members of its
        /// own.
        /// </summary>
        protected override Type GetMemberType()
        {
            return typeof(AccountCodeGroupMembers);
        }

        #endregion


        /// <summary>
        /// AccountCodeGroupFKField and AccountCodeGroupRefIdField hold the same column name, as do
        /// AccountCodeFKField and AccountCodeRefIdField. Renaming a link-table column means
        /// changing both constants in its pair.
        /// </summary>
        private const string AccountCodeGroupFKField = "FKAccountCodeGroup";
        private const string AccountCodeFKField = "FKAccountCode";
        internal const string membersTableName = "tblConfig_AccountCodeGroupMembers";
        private const string AccountCodeRefIdField = "FKAccountCode";
        private const string AccountCodeGroupRefIdField = "FKAccountCodeGroup";
    }

    /// <summary>
    /// Has no members. Its only shown use is as the type that GetMemberType returns.
    /// </summary>
    internal class AccountCodeGroupMembers
    {
    }
}
