/*
 * Defines a division entity that groups extension groups. Membership is stored in a link table
 * keyed by division and group foreign-key columns. Member and non-member lists get a name sort and
 * a division filter before the base paging load runs, and the member filter is applied again after
 * save. Besides the base fields, each division has a required Reporting string. It is loaded,
 * validated, sent as a save parameter and returned among the constraint values.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Messages;

namespace jaltaRen.Configuration.BusinessObjects
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

    [Serializable]
    public class ExtensionDivision : EntityMembership<ExtensionDivision, ExtensionGroup, ExtensionGroupCollection>
    {
        /// <summary>
        /// Calling Properties.Initialize runs the Properties static constructor first. That
        /// registers Name and ID before their field names are copied.
        /// </summary>
        static ExtensionDivision() 
        {
            ExtensionDivision.SetTableName("tblConfig_ExtensionDivision");

            mDeviceType = Lookup.DeviceTypes.ExtensionDivision;

            ExtensionDivision.Properties.Initialize();
        }

        /// <summary>
        /// Link table between divisions and extension groups; it is internal so other classes in
        /// the assembly can reference it.
        /// </summary>
        internal const string membersTableName = "tblConfig_ExtensionGroupDivisionMembers";
        /// <summary>
        /// These column names, prefixed with @, become the parameter names in the add and delete
        /// member commands, so they must match those commands' parameters.
        /// </summary>
        const string ExtensionGroupFKField = "FKExtensionGroup";
        const string ExtensionDivisionFKField = "FKExtensionDivision";

        #region Business properties
        /// <summary>
        /// Backing field for Reporting; LoadFields writes it directly, so loading raises no change
        /// notification.
        /// </summary>
        private string m_reporting;

        #region Business properties
        [PropertyMetadata("Reporting")]
        public string Reporting
        {
            get { return m_reporting; }
            set
            {
                // Null and empty string are different values here, so switching between them still
                // raises the notification.
                if (m_reporting != value)
                {
                    m_reporting = value;
                    OnPropertyChanged(Properties.Reporting);
                }
            }
        }
        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Used by Properties.Local to get an instance whose field manager lists the registered
        /// properties.
        /// </summary>
        private ExtensionDivision() { }

        internal ExtensionDivision(Guid id) : base(id) { }

        public ExtensionDivision(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        #endregion

        #region Override Entity Membership abstract methods

        /// <summary>
        /// The name sort and division filter are set on Members before the base call loads the
        /// page, so the base load runs with them in place.
        /// </summary>
        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            this.Members
                .OrderBy(ExtensionDivision.Properties.Name)
                .Where(this, false);

            base.LoadMembers(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Mirrors LoadMembers; the second argument to Where is true here and false there.
        /// </summary>
        public override void LoadNonMembers(int aPageIndex, int aPageSize)
        {
            this.NonMembers
                .OrderBy(ExtensionDivision.Properties.Name)
                .Where(this, true);

            base.LoadNonMembers(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Sets the same member sort and filter as LoadMembers before the base after-save handler
        /// runs.
        /// </summary>
        public override void OnAfterSave(ExtensionDivision updatedItem)
        {
            this.Members
                .OrderBy(ExtensionDivision.Properties.Name)
                .Where(this, false);

            base.OnAfterSave(updatedItem);
        }
        #region Hide our business logic - better alternative?

        protected override string MembersTableName
        {
            get { return membersTableName; }
        }

        protected override string ChildIdField
        {
            get { return ExtensionGroupFKField; }
        }

        protected override string ParentIdField
        {
            get { return ExtensionDivisionFKField; }
        }
        #endregion
        #endregion

        #region Override methods
        /// <summary>
        /// Name and Reporting are both required strings with error severity and priority 1. Each
        /// message formats that field's resource name into the empty-field text.
        /// </summary>
        protected override void AddBusinessRules()
        {
            RuleArgs args = new RuleArgs(ExtensionDivision.Properties.Name.Name, RuleSeverity.Error);
            args.Description = string.Format(Resources.Invalid_EmptyField, Resources.Name);
            ValidationRules.AddRule(Util.CommonRules.StringRequired, args, 1);

            RuleArgs reporting = new RuleArgs(ExtensionDivision.Properties.Reporting.Name, RuleSeverity.Error);
            reporting.Description = string.Format(Resources.Invalid_EmptyField, Resources.Reporting);
            ValidationRules.AddRule(Util.CommonRules.StringRequired, reporting, 1);
        }

        /// <summary>
        /// The base loads the common fields first; Reporting is then read straight into the backing
        /// field.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);

            this.m_reporting = aQueryResult.GetField<string>(ExtensionDivision.Properties.Reporting);
        }

        /// <summary>
        /// Returns the table name and the current Reporting value as this entity's constraint
        /// values.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new[] { ExtensionDivision.TableName, this.Reporting };
        }

        /// <summary>
        /// Sends Reporting as a save parameter, then adds the redundant parameters from the base.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            ExtensionDivision.AddParamTo(aParams, ExtensionDivision.Properties.Reporting, this.Reporting);

            this.AddRedundantParams(aParams);
        }

        /// <summary>
        /// The delete and add commands bind the same pair: this division's ID and the extension
        /// group's ID.
        /// </summary>
        protected override void SetupDeleteItemCommand(System.Data.IDbCommand aCommand, ExtensionGroup aDeletedItem)
        {
            this.mDbWrapper.SetParamValue(aCommand, "@" + ExtensionDivisionFKField, this.ID);
            this.mDbWrapper.SetParamValue(aCommand, "@" + ExtensionGroupFKField, aDeletedItem.ID);
        }

        protected override void SetupAddedMemberCommand(System.Data.IDbCommand aCommand, ExtensionGroup aMember)
        {
            this.mDbWrapper.SetParamValue(aCommand, "@" + ExtensionDivisionFKField, this.ID);
            this.mDbWrapper.SetParamValue(aCommand, "@" + ExtensionGroupFKField, aMember.ID);
        }

        /// <summary>
        /// Returns the empty ExtensionDivisionGroupMembers type declared at the end of this file.
        /// </summary>
        protected override Type GetMemberType()
        {
            return typeof(jaltaRen.Configuration.BusinessObjects.ExtensionDivisionGroupMembers);
        }

        #endregion

        #region Business methods
        #endregion

        #region Business rules
        #endregion

        #region Property definitions
        /// <summary>
        /// Holds the registered PropertyInfo objects that map property names to database columns,
        /// plus a name lookup built on first use.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Sync Object
            /// </summary>
            static object sync = new object();

            static ExtensionDivision local;

            /// <summary>
            /// Creates one instance on first use; GetAll reads the registered properties from its
            /// FieldManager.
            /// </summary>
            static ExtensionDivision Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new ExtensionDivision();
                        }
                    }

                    return local;
                }
            }

            static object lLookupSync = new object();

            static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Indexes the dictionary directly, so an unknown property name throws
            /// KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Fills the lookup once under the lock; every later call returns the same dictionary.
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

            /// <summary>
            /// Copies the Name and ID column names into the generic Entity&lt;ExtensionDivision&gt;
            /// property infos, so base queries use the Name and Pkey columns.
            /// </summary>
            internal static void Initialize()
            {
                Entity<ExtensionDivision>.Properties.Name.FieldName = ExtensionDivision.Properties.Name.FieldName;
                Entity<ExtensionDivision>.Properties.ID.FieldName = ExtensionDivision.Properties.ID.FieldName;
            }

            static Properties()
            {
                // Each registration pairs a property with its column. For example, ID maps to
                // Pkey, SiteRefId to FKSite, Created to CreatedOn, and LastModified to ModifiedOn.
                Reporting = RegisterProperty<string>(typeof(ExtensionDivision), new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty) { FieldName = "Reporting", FieldType = typeof(string) });
                SiteRefId = RegisterProperty<Guid>(typeof(ExtensionDivision), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty) { FieldName = "FKSite", FieldType = typeof(Guid) });
                ID = RegisterProperty<Guid>(typeof(ExtensionDivision), new PropertyInfo<Guid>("ID", "ID") { FieldName = "Pkey", FieldType = typeof(Guid) });
                Name = RegisterProperty<string>(typeof(ExtensionDivision), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });
                Created = RegisterProperty<DateTime>(typeof(ExtensionDivision), new PropertyInfo<DateTime>("Created", Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
                LastModified = RegisterProperty<DateTime>(typeof(ExtensionDivision), new PropertyInfo<DateTime>("LastModified", Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = RegisterProperty<string>(typeof(ExtensionDivision), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<string>(typeof(ExtensionDivision), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            }

            #region Business properties
            public static PropertyInfo<string> Reporting;
            #endregion

            public static PropertyInfo<Guid> SiteRefId;
            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;
        }
        #endregion
    }

    /// <summary>
    /// Empty type whose only role is to be returned by GetMemberType.
    /// </summary>
    internal class ExtensionDivisionGroupMembers
    {
        public ExtensionDivisionGroupMembers() { }
    }
}
