/*
 * Models a division that groups employee groups: one row per division with a required numeric
 * reporting code, plus a separate link table that records which employee groups belong to which
 * division. Before the membership base class runs, the entity's overrides point it at the link
 * table and its two key columns, fill the division and group keys into add and delete commands,
 * and narrow the member and non-member queries to this division. The nested Properties class
 * registers the persisted properties with their database column names and builds a name-keyed
 * lookup of them. The collection type adds quick-setup, a required Reporting column for CSV
 * import, and site filtering.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Lookup;
using System.Diagnostics.CodeAnalysis;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Division entity whose members are EmployeeGroup objects. Membership rows live in
    /// membersTableName, with ParentIdField holding this division's ID and ChildIdField holding the
    /// group's ID.
    /// </summary>
    [Serializable]
    public class EmployeeDivision : EntityMembership<EmployeeDivision, EmployeeGroup, EmployeeGroupCollection>
    {
        /// <summary>
        /// Link table for division membership. It is internal so other classes in the assembly can
        /// address the same table.
        /// </summary>
        internal const string membersTableName = "tblConfig_EmployeeGroupDivisionMembers";
        private const string EmployeeGroupFKField = "FKEmployeeGroup";
        private const string DivisionFKField = "FKDivision";

        /// <summary>
        /// Backing value for Reporting. LoadFields fills it from the query result, and
        /// AdditionalParams sends it back on save.
        /// </summary>
        private string m_reporting;

        #region Constructors
        /// <summary>
        /// Runs once before first use. It binds the type to the division table and tags it with the
        /// employee device type. Properties.Initialize then copies the registered Name and ID
        /// column names into the generic Entity property set, so base queries use "Name" and
        /// "Pkey".
        /// </summary>
        static EmployeeDivision()
        {
            SetTableName("tblConfig_Division");

            mDeviceType = DeviceTypes.Employee;

            Properties.Initialize();
        }

        /// <summary>
        /// Parameterless instance used only inside this file by Properties.Local to reach the
        /// registered field metadata.
        /// </summary>
        private EmployeeDivision()
        { }

        internal EmployeeDivision(Guid id)
            : base(id)
        { }

        /// <summary>
        /// Builds a division from one query row. aIsChild is passed to the base, which uses it to
        /// decide whether the object is loaded as a child.
        /// </summary>
        public EmployeeDivision(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        #endregion

        #region Properties
        [PropertyMetadata("Reporting")]
        public string Reporting
        {
            get { return m_reporting; }
            set
            {
                // A change notification is raised only when the value really differs, so assigning
                // the same string leaves the object's dirty state unchanged.
                if (m_reporting != value)
                {
                    m_reporting = value;
                    PropertyHasChanged("Reporting");
                }
            }
        }
        #endregion

        #region Disgusting Overriding of Entity stuff
        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            // Resets the member query before the base loads a page: sorted by Name, and filtered
            // to rows linked to this division (the false flag). LoadNonMembers passes true instead
            // for the opposite set.
            Members.OrderBy(Properties.Name).Where(this, false);
            base.LoadMembers(aPageIndex, aPageSize);
        }

        public override void LoadNonMembers(int aPageIndex, int aPageSize)
        {
            // Same query as LoadMembers but with the flag set to true, which gives the groups not
            // yet linked to this division for the requested page.
            NonMembers.OrderBy(Properties.Name).Where(this, true);
            base.LoadNonMembers(aPageIndex, aPageSize);
        }

        public override void OnAfterSave(EmployeeDivision updatedItem)
        {
            // The Members query is rebuilt before the base post-save handling, so any reload that
            // follows is still ordered by Name and limited to this division.
            Members.OrderBy(Properties.Name).Where(this, false);
            base.OnAfterSave(updatedItem);
        }

        #endregion

        #region EntityMembership overrides

        protected override string MembersTableName
        {
            get { return membersTableName; }
        }

        protected override string ChildIdField
        {
            get { return EmployeeGroupFKField; }
        }

        protected override string ParentIdField
        {
            get { return DivisionFKField; }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Registers three error-level rules, given priorities 1 to 3. Name must be non-empty,
        /// Reporting must be non-empty, and Reporting must match the digits-only pattern. With a
        /// Reporting value of "12a", the two required checks pass and the regex rule fails with
        /// ErrorReportingNumberOnlyDigits.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Set Rule Args
            var aNameRuleArgs = new Csla.Validation.RuleArgs("Name", Csla.Validation.RuleSeverity.Error)
            {
                Description = string.Format(Resources.Invalid_EmptyField, Resources.Name)
            };

            ValidationRules.AddRule(Util.CommonRules.StringRequired, aNameRuleArgs, 1);

            // Set Rule Args
            var aReportingRuleArgs = new Csla.Validation.RuleArgs("Reporting", Csla.Validation.RuleSeverity.Error)
            {
                Description = string.Format(Resources.Invalid_EmptyField, Resources.Reporting)
            };

            ValidationRules.AddRule(Util.CommonRules.StringRequired, aReportingRuleArgs, 2);

            // Pairs the digits-only pattern with its own error message. An empty Reporting is
            // already reported by the required rule at priority 2.
            Util.CommonRules.RegExRuleArgs aReportingRegExRuleArgs = new Util.CommonRules.RegExRuleArgs(
                "Reporting", Util.CommonRules.RegExPatterns.NumberOnly, Csla.Validation.RuleSeverity.Error, Resources.ErrorReportingNumberOnlyDigits);

            ValidationRules.AddRule(jaltaRen.Configuration.BusinessObjects.Util.CommonRules.RegExMatch, aReportingRegExRuleArgs, 3);

        }
        
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // The base fills the shared fields first. Only the Reporting column is read here.
            base.LoadFields(aQueryResult);

            m_reporting = aQueryResult.GetField<string>(Properties.Reporting);
        }

        protected override string[] ConstraintValues()
        {
            // Returns three strings: the table name, Name and Reporting joined by a pipe, and the
            // literal "OR". For Name "North" and Reporting "12", the middle element is "North|12".
            return new string[] { TableName, Name + "|" + Reporting, "OR" };
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Reporting is added under its registered column name, and then the base's redundant
            // parameters are added to the same dictionary.
            AddParamTo(aParams, Properties.Reporting, Reporting);

            base.AddRedundantParams(aParams);
        }

        protected override void SetupDeleteItemCommand(System.Data.IDbCommand aCommand, EmployeeGroup aDeletedItem)
        {
            // Binds @FKDivision to this division and @FKEmployeeGroup to the removed group, so
            // exactly one link row is addressed. The parameter names are built from the same
            // constants as ParentIdField and ChildIdField.
            mDbWrapper.SetParamValue(aCommand, "@" + DivisionFKField, ID);
            mDbWrapper.SetParamValue(aCommand, "@" + EmployeeGroupFKField, aDeletedItem.ID);
        }

        protected override void SetupAddedMemberCommand(System.Data.IDbCommand aCommand, EmployeeGroup aMember)
        {
            // Binds the same two parameters as the delete command, this time for the group being
            // linked to this division.
            mDbWrapper.SetParamValue(aCommand, "@" + DivisionFKField, ID);
            mDbWrapper.SetParamValue(aCommand, "@" + EmployeeGroupFKField, aMember.ID);
        }

        protected override Type GetMemberType()
        {
            // Returns the empty DivisionGroupMembers class, which serves as the member type token
            // for this membership.
            return typeof(DivisionGroupMembers);
        }
        #endregion

        #region Property subclass
        /// <summary>
        /// Static registry of this entity's persisted properties. Each entry maps a property name
        /// to its column, for example ID to "Pkey", Created to "CreatedOn" and SiteRefId to
        /// "FKSite".
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
        public static class Properties
        {
            private static EmployeeDivision local = null;

            /// <summary>
            /// Called from the entity's static constructor. At that point this class's static
            /// fields are already set, so Name.FieldName and ID.FieldName hold "Name" and "Pkey".
            /// </summary>
            internal static void Initialize()
            {
                Entity<EmployeeDivision>.Properties.Name.FieldName = Name.FieldName;
                Entity<EmployeeDivision>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Lazily created private instance whose FieldManager supplies the registered
            /// properties for GetAll.
            /// </summary>
            private static EmployeeDivision Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new EmployeeDivision();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// Cache mapping each registered property name to its info. It is built on the first
            /// GetAll call and reused after that.
            /// </summary>
            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            private static object sync = new object();
            private static object lLookupSync = new object();

            public static Csla.PropertyInfo<string> Reporting =
                   Csla.Core.BusinessBase.RegisterProperty<string>(typeof(EmployeeDivision), new Csla.PropertyInfo<string>("Reporting",

                                                                                                                            Resources.Reporting,
                                                                                                                            string.Empty,

                                                                                                                            Csla.RelationshipTypes.PrivateField)
                   {
                       FieldName = "Reporting",
                       FieldType = typeof(string)
                   });

            /// <summary>
            /// Site link property, stored in the "FKSite" column.
            /// </summary>
            public static Csla.PropertyInfo<Guid> SiteRefId =
               Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(EmployeeDivision), new Csla.PropertyInfo<Guid>("SiteRefId",
                    Resources.SiteRefId,
                    new Guid(),
                    Csla.RelationshipTypes.PrivateField)
               {
                   FieldName = "FKSite",
                   FieldType = typeof(Guid)
               });

            public static Csla.PropertyInfo<Guid> ID = Csla.Core.BusinessBase.RegisterProperty(typeof(EmployeeDivision),
                new Csla.PropertyInfo<System.Guid>("ID", "ID", new Guid(), Csla.RelationshipTypes.PrivateField)
                {
                    FieldName = "Pkey",
                    FieldType = typeof(Guid)
                });

            public static Csla.PropertyInfo<string> Name = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(EmployeeDivision), new Csla.PropertyInfo<string>("Name", Resources.Name, string.Empty, Csla.RelationshipTypes.PrivateField)
                {
                    FieldName = "Name",
                    FieldType = typeof(string)
                });

            public static Csla.PropertyInfo<DateTime> Created =
                Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(EmployeeDivision), new Csla.PropertyInfo<DateTime>("Created", Resources.Created, new DateTime(), Csla.RelationshipTypes.PrivateField)
                {
                    FieldName = "CreatedOn",
                    FieldType = typeof(DateTime)
                });

            public static Csla.PropertyInfo<DateTime> LastModified =
                Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(EmployeeDivision), new Csla.PropertyInfo<DateTime>("LastModified", Resources.LastModified, new DateTime(), Csla.RelationshipTypes.PrivateField)
                {
                    FieldName = "ModifiedOn",
                    FieldType = typeof(DateTime)
                });

            public static Csla.PropertyInfo<string> CreatedBy =
                Csla.Core.BusinessBase.RegisterProperty<string>(typeof(EmployeeDivision), new Csla.PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, Csla.RelationshipTypes.PrivateField)
                {
                    FieldName = "CreatedBy",
                    FieldType = typeof(string)
                });

            public static Csla.PropertyInfo<string> LastModifiedBy =
                Csla.Core.BusinessBase.RegisterProperty<string>(typeof(EmployeeDivision), new Csla.PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, Csla.RelationshipTypes.PrivateField)
                {
                    FieldName = "ModifiedBy",
                    FieldType = typeof(string)
                });

  
            /// <summary>
            /// Looks a property up by its registered name, such as "Reporting". A name that is not
            /// registered throws KeyNotFoundException from the dictionary indexer.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Under lLookupSync, builds the cache once from Local's registered properties, keyed
            /// by each info's Name. Later calls return the same dictionary instance.
            /// </summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                                                                             mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }
        }
        #endregion

    }


    /// <summary>
    /// Empty type returned by EmployeeDivision.GetMemberType.
    /// </summary>
    class DivisionGroupMembers
    { }


    /// <summary>
    /// List of divisions. Its table name comes from EmployeeDivision, so both types query the same
    /// table.
    /// </summary>
    [Serializable]
    public class EmployeeDivisionCollection : EntityCollection<EmployeeDivisionCollection, EmployeeDivision>
    {
        #region Constructors
        public EmployeeDivisionCollection()
        { /* Required by Child DataPortal */ }

        internal EmployeeDivisionCollection(System.Data.IDataReader aDataReader)
            : base(aDataReader)
        { }

        #endregion

        #region QuickSetup

        public static QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
        {
            // The `as` cast gives null for any info that is not a QuickSetupInfoDivision. The
            // command runs through the CSLA data portal, and its Result is returned to the caller.
            return Csla.DataPortal.Execute(new QuickSetupDivisionGroupCommand(qsInfo as QuickSetupInfoDivision)).Result;
        }

        #endregion

        #region Overrides

        public override List<Csla.Core.IPropertyInfo> GetMandatoryCSVFields()
        {
            // Starts from the base list of mandatory CSV fields and appends Reporting, so an
            // import without a Reporting column fails the mandatory-field check.
            List<Csla.Core.IPropertyInfo> mandatoryFields = base.GetMandatoryCSVFields();

            mandatoryFields.Add(EmployeeDivision.Properties.Reporting);

            return mandatoryFields;
        }

        protected override string TableName
        {
            get { return EmployeeDivision.TableName; }
        }

        protected override EmployeeDivisionCollection WhereAssociatedToSite()
        {
            // Site filtering is delegated to the shared helper, which is given this collection and
            // the entity type.
            return jaltaRen.Configuration.BusinessObjects.Util.Helper.WhereStandardAssociatedToSiteClause
                                                               <EmployeeDivisionCollection, EmployeeDivision>(this);
        }
        #endregion

    }
}
