using System;
using System.Collections.Generic;
using System.Data;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    #region SubscriberGroup (EditableChild)

    /// <summary>
    /// SubscriberGroup (editable child object).<br/>
    /// This is a generated <see cref="SubscriberGroup"/> business object.
    /// </summary>
    [Serializable]
    public class SubscriberGroup : EntityMembership<SubscriberGroup, Subscriber, SubscriberCollection>
    {

        #region Primitive FIELD Properties

        string m_reporting;

        /// <summary>
        /// Gets or sets the record's reporting number.
        /// </summary>
        [PropertyMetadataAttribute("Reporting")]
        public string Reporting
        {
            get { return m_reporting; }
            // A change is recorded only when the new value differs, so setting the same number
            // again leaves the object clean.
            set { if (m_reporting != value) { m_reporting = value; PropertyHasChanged("Reporting"); } }
        }
        #endregion

        #region Private Variables
        internal const string membersTableName = "tblConfig_CA_SubscriberGroup_Members";

        public const String SubscriberGroupFKField = "FKSubscriberGroup";
        public const String SubscriberFKField = "FKSubscriber";
        #endregion

        #region class Properties EXTENSION
        /// <summary>
        /// provides static properties of all <see cref="SubscriberGroup"/> fields, that are tagged <see cref="PropertyMetadataAttribute"/>.
        /// </summary>
        public static new class Properties
        {
            static SubscriberGroup local
            {
                get
                {
                    if (mLocal == null)
                    {
                        // The null check sits outside the lock, so two threads can each build an
                        // instance and the later one wins; either works, since it only serves as a
                        // source of registered properties.
                        lock (sync) mLocal = new SubscriberGroup();
                    }
                    return mLocal;
                }
            }

            /// <summary>
            /// Initializes static class level references to the Parent class properties.
            /// </summary>
            internal static new void Initialize()
            {
                Entity<SubscriberGroup>.Properties.Name.FieldName = Name.FieldName;
                Entity<SubscriberGroup>.Properties.ID.FieldName = ID.FieldName;
            }

            // constructor
            static Properties()
            {
                // Property registration runs here, when Properties is first touched; Initialize
                // copies Name.FieldName and ID.FieldName into Entity<SubscriberGroup>.Properties,
                // so it relies on these fields being assigned by this constructor first.
                Reporting = RegisterProperty<string>(typeof(SubscriberGroup),
                    new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty)
                {
                    FieldName = "Reporting",
                    FieldType = typeof(string)
                });
                // SiteRefId is registered with an empty FieldName, matching the empty
                // PropertyMetadataAttribute on the override of SiteRefId below.
                SiteRefId = RegisterProperty<System.Guid>(typeof(SubscriberGroup),
                    new PropertyInfo<System.Guid>("SiteRefId", Resources.SiteRefId, System.Guid.Empty)
                {
                    FieldName = "",
                    FieldType = typeof(System.Guid)
                });
                // ID maps to the "Pkey" column, while the property keeps the name "ID"; lookups by
                // name through GetBy use "ID", not the column name.
                ID = RegisterProperty<System.Guid>(typeof(SubscriberGroup),
                    new PropertyInfo<System.Guid>("ID", "ID", System.Guid.Empty)
                {
                    FieldName = "Pkey",
                    FieldType = typeof(System.Guid)
                });
                Name = RegisterProperty<string>(typeof(SubscriberGroup),
                    new PropertyInfo<string>("Name", Resources.Name, string.Empty)
                {
                    FieldName = "Name",
                    FieldType = typeof(string)
                });
                Created = RegisterProperty<System.DateTime>(typeof(SubscriberGroup),
                    new PropertyInfo<System.DateTime>("Created", Resources.Created, System.DateTime.MinValue)
                {
                    FieldName = "CreatedOn",
                    FieldType = typeof(System.DateTime)
                });
                LastModified = RegisterProperty<System.DateTime>(typeof(SubscriberGroup),
                    new PropertyInfo<System.DateTime>("LastModified", Resources.LastModified, System.DateTime.MinValue)
                {
                    FieldName = "ModifiedOn",
                    FieldType = typeof(System.DateTime)
                });
                CreatedBy = RegisterProperty<string>(typeof(SubscriberGroup),
                    new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty)
                {
                    FieldName = "CreatedBy",
                    FieldType = typeof(string)
                });
                LastModifiedBy = RegisterProperty<string>(typeof(SubscriberGroup),
                    new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty)
                {
                    FieldName = "ModifiedBy",
                    FieldType = typeof(string)
                });
            }

            /// <summary>
            /// Gets a <see cref="IPropertyInfo"/> object by accessing a static property of this class "by name".
            /// Supported by name properties are all public properties of this class that have been tagged with the
            /// <see cref="PropertyMetadataAttribute"/> attribute
            /// </summary>
            /// <param name="propertyName"><see cref="IPropertyInfo.Name"/></param>
            /// <returns><see cref="IPropertyInfo"/></returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // An unknown property name throws KeyNotFoundException from the dictionary indexer
                // rather than returning null.
                return GetAll()[propertyName];
            }
            /// <summary>
            /// Gets a dictionary of registered <see cref="IPropertyInfo"/>'s lookup by <see cref="IPropertyInfo.Name"/>
            /// </summary>
            /// <returns></returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The lookup is built once under its own lock and then shared; callers get the
                // same dictionary object on every call.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Registered properties are keyed by Name, so a later property with a
                        // duplicate name replaces the earlier one in the lookup.
                        local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }

            private static SubscriberGroup mLocal = null;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;
            static object sync = new object();
            static object lLookupSync = new object();
            #region PropertyInfo metadata

            
            /// <summary>
            /// Metadata property wrapper...
            /// </summary>
            public static PropertyInfo<string> Reporting = null;

            /// <summary>
            /// Metadata property wrapper...
            /// </summary>
            public static PropertyInfo<System.Guid> SiteRefId = null;

            /// <summary>
            /// Metadata property wrapper...
            /// </summary>
            public static PropertyInfo<System.Guid> ID = null;

            /// <summary>
            /// Metadata property wrapper...
            /// </summary>
            public static PropertyInfo<string> Name = null;

            /// <summary>
            /// Metadata property wrapper...
            /// </summary>
            public static PropertyInfo<DateTime> Created = null;

            /// <summary>
            /// Metadata property wrapper...
            /// </summary>
            public static PropertyInfo<DateTime> LastModified = null;

            /// <summary>
            /// Metadata property wrapper...
            /// </summary>
            public static PropertyInfo<String> CreatedBy = null;

            /// <summary>
            /// Metadata property wrapper...
            /// </summary>
            public static PropertyInfo<String> LastModifiedBy = null;
            #endregion

        }
        #endregion

        #region Business Methods

        static SubscriberGroup()
        {
            // The table name is set before Properties.Initialize so the base Entity state is ready
            // before the field names are copied into it.
            Entity<SubscriberGroup>.SetTableName("tblConfig_CA_SubscriberGroup");
            Properties.Initialize();
        }

        /// <summary>
        /// This needs to be a private constructor for the parent class.
        /// - it should never exist outside of an already configured and singleton parent.
        /// </summary>
        private SubscriberGroup()
        { /* Require use of factory methods */
        }

        internal SubscriberGroup(Guid id)
            : base(id)
        {
        }


        /// <summary>
        /// Initialize the child object based on fetched values from the database.
        /// </summary>
        /// <param name="aResult">child table data</param>
        /// <param name="aIsChild">passed recursively throughout initialization structure</param>
        public SubscriberGroup(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        [PropertyMetadataAttribute("")]
        public override System.Guid SiteRefId
        {
            get { return base.SiteRefId; }
            set { base.SiteRefId = value; }
        }
        #endregion

        #region MEMBERS
        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            // Members are sorted by Name, and the false flag selects subscribers in this group;
            // LoadNonMembers passes true for those outside it. The filter is set here so every
            // paged load uses it.
            Members.OrderBy(Properties.Name).Where(this, false);
            base.LoadMembers(aPageIndex, aPageSize);
        }

        public override void LoadNonMembers(int aPageIndex, int aPageSize)
        {
            NonMembers.OrderBy(Properties.Name).Where(this, true);
            base.LoadNonMembers(aPageIndex, aPageSize);
        }

        public override void OnAfterSave(SubscriberGroup updatedItem)
        {
            // The member query is set up again before the base save handling, so the member list
            // after a save keeps the same order and filter as LoadMembers.
            Members.OrderBy(Properties.Name).Where(this, false);

            base.OnAfterSave(updatedItem);
        }

        #endregion

        #region Abstract Members Interface Implementation
        protected override string MembersTableName { get { return membersTableName; } }

        protected override string ChildIdField { get { return SubscriberFKField; } }

        protected override string ParentIdField { get { return SubscriberGroupFKField; } }
        #endregion

        #region Rules and Constraints

        /// <summary>
        /// Called by the Initialize mechanisms in corresponding base <see cref="SubscriberGroup"/> class.<br/>
        /// Primarily here to separate the metadata from the common caller that is available
        /// for multi/same class base specialization.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Both rules use priority 1, so Name and Reporting are checked together; either one
            // being empty keeps the object invalid with a severity of Error.
            base.ValidationRules.AddRule(Util.CommonRules.StringRequired, new RuleArgs(Properties.Name.Name, RuleSeverity.Error) { Description = Resources.ErrorEmptyName }, 1);
            base.ValidationRules.AddRule(Util.CommonRules.StringRequired, new RuleArgs(Properties.Reporting.Name, RuleSeverity.Error) { Description = Resources.ErrorEmptyReportingNumber }, 1);
        }

        /// <summary>
        /// Used to load the fields backing the state of this business object off of the
        /// wire - typically across services from originating data service on the mobile layer.
        /// </summary>
        /// <param name="aQueryResult">type safe query result / same as datareader but in light business object form</param>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);

            // The base class loads the shared fields first; Reporting is written straight to its
            // field so that loading does not raise PropertyHasChanged and mark the object dirty.
            m_reporting = aQueryResult.GetField<string>(Properties.Reporting);
        }

        /// <summary>
        /// Provides a format of the min sets of identifiable key values using which to uniquely
        /// validate the presence of a record in the underlying data storage.
        /// </summary>
        /// <returns></returns>
        protected override string[] ConstraintValues()
        {
            // The uniqueness check combines the table name with Reporting, so two groups in this
            // table cannot share a reporting number, while Name takes no part in it.
            return new string[] { TableName, Reporting };
        }

        /// <summary>
        /// Callback used to explicitly provide custom additional fields specific to the particular entity.
        /// </summary>
        /// <param name="aParams"></param>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Reporting is added to the save parameters here because the base class knows only the
            // shared fields.
            AddParamTo(aParams, Properties.Reporting, Reporting);

            AddRedundantParams(aParams);
        }

        protected override void SetupDeleteItemCommand(IDbCommand aCommand, Subscriber aDeletedItem)
        {
            // A membership row is named by the pair of group ID and subscriber ID; delete and add
            // set the same two parameters.
            mDbWrapper.SetParamValue(aCommand, "@FKSubscriberGroup", this.ID);
            mDbWrapper.SetParamValue(aCommand, "@FKSubscriber", aDeletedItem.ID);
        }

        protected override void SetupAddedMemberCommand(IDbCommand aCommand, Subscriber aMember)
        {
            mDbWrapper.SetParamValue(aCommand, "@FKSubscriberGroup", this.ID);
            mDbWrapper.SetParamValue(aCommand, "@FKSubscriber", aMember.ID);
        }

        protected override Type GetMemberType()
        {
            // The empty SubscriberGroupMembers type is returned only as a marker for the
            // membership relation and has no members of its own.
            return typeof(SubscriberGroupMembers);
        }
        #endregion

    }
    internal class SubscriberGroupMembers { }
    #endregion

    #region SubscriberGroupCollection (List)

    /// <summary>
    /// SubscriberGroupCollection (editable list of <see cref="SubscriberGroup"/>).
    /// </summary>
    [Serializable]
    public class SubscriberGroupCollection : EntityCollection<SubscriberGroupCollection, SubscriberGroup>
    {

        /// <summary>
        /// A no-arg constructor for code generation.
        /// </summary>
        public SubscriberGroupCollection() { /* Require use of factory method */ }

        internal SubscriberGroupCollection(IDataReader aDataReader)
            : base(aDataReader)
        { /* require use of factory methods */ }

        /// <summary>
        /// Create a single site subscriber group via quick set up info struct
        /// </summary>
        /// <param name="qsInfo">defines parameters of the group</param>
        /// <returns></returns>
        public static QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
        {
            // The quick setup info is cast with "as"; info of any other type reaches the command
            // as null.
            return Csla.DataPortal.Execute<jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup.QuickSetupSubscriberGroupCommand>(
                new jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup.QuickSetupSubscriberGroupCommand(qsInfo as QuickSetupInfoSubscriberGroup)).Result;
        }

        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {
            // Start with the base mandatory fields and add to the list...
            List<IPropertyInfo> lPropInfos = base.GetMandatoryCSVFields();
            // Reporting is added to the base mandatory CSV fields because validation requires it,
            // so an import row without a reporting number cannot produce a valid group.
            lPropInfos.Add(SubscriberGroup.Properties.Reporting);

            return lPropInfos;
        }

        #region Schema

        /// <summary>
        /// The collection reads its table name from Entity&lt;SubscriberGroup&gt;, which is set in
        /// the static constructor of SubscriberGroup.
        /// </summary>
        protected override string TableName { get { return Entity<SubscriberGroup>.TableName; } }

        #endregion
    }

    #endregion
}
