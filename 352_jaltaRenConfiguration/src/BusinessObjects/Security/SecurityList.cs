/*
 * Represents a security list: a named, described record of a given list type, read from the
 * vw_SecurityLists view and saved through stored procedures. Its membership rows come from
 * vw_SecurityListMembers, and each added or removed member is written by its own procedure. When
 * members or candidate non-members are loaded, the queries are narrowed to the list's type, and
 * for device lists, device types the current license does not cover are excluded. The nested
 * Properties class registers each field's column name and metadata. SecurityListCollection loads
 * lists from the same table name the entity registers.
 */
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects.Reusable; 
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Lookup; 
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects.Security 
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Entity for one security list. ListType decides which member kinds and which license filters
    /// apply when members are loaded.
    /// </summary>
    [Serializable]
    public class SecurityList : EntityMembership<SecurityList, SecurityListMember, SecurityListMemberCollection>
    {
        /// <summary>
        /// The table name is set first, then Properties.Initialize copies the Name and ID column
        /// names onto the base entity's properties. The converter maps ListType to its integer
        /// value and back, so an enum member stored as 3 is read back as the member whose value is
        /// 3. mDeviceType is set to UserGroup for every SecurityList.
        /// </summary>
        static SecurityList()
        {
            // do this before using Properties
            Entity<SecurityList>.SetTableName("vw_SecurityLists");
            mDeviceType = DeviceTypes.UserGroup;

            SecurityList.Properties.Initialize();
            
            PropertyConverter.GetInstance().Register<SecurityListType, int>(
                SecurityList.Properties.ListType,
                (aListType) => { return (int)aListType; },
                (aInt) => { return (SecurityListType)aInt; }
            );
            
        }

        private string mDescription = string.Empty;
        private SecurityListType mListType;

        private Dictionary<int, Guid> mMapKeys = new Dictionary<int, Guid>();

        /// <summary>
        /// Parameterless constructor used only by Properties.Local, which needs an instance to
        /// reach the registered property list.
        /// </summary>
        private SecurityList() 
        { 

        }

        /// <summary>
        /// Creates a list bound to an existing identifier by passing it to the base entity.
        /// </summary>
        internal SecurityList(Guid id)
            : base(id)
        {

        }

        /// <summary>
        /// Builds a list from a query row; the base constructor receives both the row and the child
        /// flag.
        /// </summary>
        public SecurityList(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        [PropertyMetadata("Description")]
        public string Description
        {
            get
            {
                return mDescription;
            }
            set
            {
                SetPropertyValue(ref mDescription, value, Properties.Description);
            }
        }

        /// <summary>
        /// The metadata declares an int storage type with Unknown as the default, matching the
        /// ListType PropertyInfo registered in Properties.
        /// </summary>
        [PropertyMetadata("ListType", FieldType = typeof(int), DefaultValue = "jaltaRen.Configuration.BusinessObjects.Security.SecurityListType.Unknown")]
        public SecurityListType ListType
        {
            get
            {
                return mListType;
            }
            set
            {
                SetPropertyValue(ref mListType, value, Properties.ListType);
            }
        }
 
        protected override Type GetMemberType()
        {
            return typeof(SecurityListMember);
        }

        /// <summary>
        /// The base fields are loaded before this class's own two columns.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);

            mDescription = aQueryResult.GetField<String>(Properties.Description);
            mListType = aQueryResult.GetField<SecurityListType>(Properties.ListType);
        }

        /// <summary>A row of a view has no unique value of its own: no constraint values are supplied.</summary>
        protected override string[] ConstraintValues()
        {
            return new string[0];
        }

        /// <summary>
        /// ListType is passed as its integer value to match the int field type registered for it.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.Description, Description);
            AddParamTo(aParams, Properties.ListType, (int)ListType);
        }

        #region member collection
        /// <summary>
        /// Member rows are read from this view. ParentIdField names the column that points at the
        /// owning list, and ChildIdField names the column that identifies the member.
        /// </summary>
        protected override string MembersTableName
        {
            get { return "vw_SecurityListMembers"; }
        }

        protected override string ChildIdField
        {
            get { return SecurityListMember.Properties.ListMemberRefId.FieldName; }
        }

        protected override string ParentIdField
        {
            get
            {
                return SecurityListMember.Properties.ListRefId.FieldName;
            }
        }
        #endregion

        /// <summary>
        /// Both Name and Description are required. An empty value is an error whose message is the
        /// empty-field resource formatted with that field's display name.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(
                CommonRules.StringRequired,
                new RuleArgs(Properties.Name, RuleSeverity.Error)
                {
                    Description = string.Format(Resources.Invalid_EmptyField, Resources.Name)
                }
            );

            ValidationRules.AddRule(
                CommonRules.StringRequired,
                new RuleArgs(Properties.Description, RuleSeverity.Error)
                {
                    Description = string.Format(Resources.Invalid_EmptyField, Resources.Description)
                }
            );
        }

        /// <summary>
        /// Marks the criteria as not supporting batch delete, so a list is removed through the
        /// single-entity command built in SetupDeleteCommand.
        /// </summary>
        public override Entity<SecurityList>.EntityCriteria GetDeleteCriteria()
        {
            var criteria = base.GetDeleteCriteria();
            criteria.SupportsBatchDelete = false;
            return criteria;
        }

        /// <summary>
        /// When the criteria carries no entity, the command is left exactly as the base prepared
        /// it. Otherwise its parameters are cleared first, so only the list id and type reach the
        /// procedure.
        /// </summary>
        protected override void SetupDeleteCommand(System.Data.IDbCommand command, EntityCriteria criteria)
        {
            var entity = criteria.Entity;
            if (entity != null)
            {
                command.Parameters.Clear();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "proc_Delete_SecurityList";

                mDbWrapper.AddParamWithValue(command, "@ListId", entity.ID);
                mDbWrapper.AddParamWithValue(command, "@ListType", entity.ListType);
            }
        }

        /// <summary>
        /// After the base post-save work, every security role affected by this list is
        /// recalculated, since a change to the list can alter what those roles grant.
        /// </summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection connection)
        {
            base.InsertUpdateQueryPostOp(connection);

            SecurityRole.UpdateAffectedSecurityRoles(new List<Guid> { ID });
        }

        /// <summary>
        /// A single procedure handles both insert and update, keyed by ID. Parameters are cleared
        /// first so nothing left from an earlier use of the command is sent.
        /// </summary>
        protected override void InsertUpdateCommandSetup(IDbCommand command)
        {
            command.Parameters.Clear();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "proc_InsertUpdate_SecurityList";

            mDbWrapper.AddParamWithValue(command, "@ListId", ID);
            mDbWrapper.AddParamWithValue(command, "@Name", Name);
            mDbWrapper.AddParamWithValue(command, "@Description", Description);
            mDbWrapper.AddParamWithValue(command, "@FKSite", SiteRefId);
            mDbWrapper.AddParamWithValue(command, "@ListType", (int)ListType);
        }

        /// <summary>
        /// All four values come from the member, not from this list, so the member's ListRefId must
        /// already point at the list.
        /// </summary>
        protected override void SetupDeleteItemCommand(System.Data.IDbCommand aCommand, SecurityListMember aMember)
        {
            aCommand.CommandText = "proc_SecurityList_Device_RemoveMember";
            aCommand.CommandType = System.Data.CommandType.StoredProcedure;

            aCommand.Parameters.Clear();
            mDbWrapper.AddParamWithValue(aCommand, "@ListID", aMember.ListRefId);
            mDbWrapper.AddParamWithValue(aCommand, "@MemberID", aMember.ListMemberRefId);
            mDbWrapper.AddParamWithValue(aCommand, "@DeviceType", (int)aMember.MemberType);
            mDbWrapper.AddParamWithValue(aCommand, "@ListType", (int)aMember.ListType);
        }

        /// <summary>
        /// Mirrors SetupDeleteItemCommand with the add procedure, so both member operations take
        /// the same four parameters.
        /// </summary>
        protected override void SetupAddedMemberCommand(System.Data.IDbCommand aCommand, SecurityListMember aMember)
        {
            aCommand.CommandText = "proc_SecurityList_Device_AddMember";
            aCommand.CommandType = System.Data.CommandType.StoredProcedure;

            aCommand.Parameters.Clear();
            mDbWrapper.AddParamWithValue(aCommand, "@ListID", aMember.ListRefId);
            mDbWrapper.AddParamWithValue(aCommand, "@MemberID", aMember.ListMemberRefId);
            mDbWrapper.AddParamWithValue(aCommand, "@DeviceType", (int)aMember.MemberType);
            mDbWrapper.AddParamWithValue(aCommand, "@ListType", (int)aMember.ListType);
        }

        /// <summary>
        /// Only device lists are affected. An exclusion list of device types is built from the
        /// license flags and added as a NOT IN condition on MemberType, either to the members query
        /// (true) or to the non-members query (false). For example, a license lacking only
        /// workforce scheduling yields [Shift]. AgentQueueLongestTable can be added twice, once by
        /// the business-report rule and once by the Elderix CC rule, which does not change a NOT IN
        /// result. When the license covers everything, no condition is added.
        /// </summary>
        private void RestrictDeviceTypeLicenses(bool filteringMembers)
        {
            if (ListType == SecurityListType.DeviceList)
            {

                LicenseInformation lic = Licensing.LicenseTracker.Get().GetLicenseInformation();
                var devicesToExclude = new List<DeviceTypes>();

                // Call Accounting licenses
                if (!lic.IsLicensedForCallAccounting)
                {
                    devicesToExclude.Add(DeviceTypes.CallAccountingReport);
                }

                // Business Report licenses
                if (lic.IsBusinessReporterAndOrCallAccountingOnly || lic.IsBusinessReporter)
                {
                    devicesToExclude.Add(DeviceTypes.VsCallTable);
                    devicesToExclude.Add(DeviceTypes.AgentQueueTable);
                    devicesToExclude.Add(DeviceTypes.AgentQueueLongestTable);
                    devicesToExclude.Add(DeviceTypes.AgentTable);
                }

                // Elderix CC licenses
                if (!lic.IsLicensedForElderixCC)
                {
                    devicesToExclude.Add(DeviceTypes.ContactCenterAgentState);
                    devicesToExclude.Add(DeviceTypes.ContactCenterAgent);
                    devicesToExclude.Add(DeviceTypes.ContactCenterQueue);
                    devicesToExclude.Add(DeviceTypes.ContactCenterTeam);
                    devicesToExclude.Add(DeviceTypes.AgentQueueLongestTable);
                }

                // WFM licenses
                if (!lic.IsLicensedForWorkforceScheduling)
                {
                    devicesToExclude.Add(DeviceTypes.Shift);
                }

                // apply filters...
                if (devicesToExclude.Count > 0)
                {
                    if (filteringMembers)
                    {
                        Members.WhereNotIn(SecurityListMember.Properties.MemberType, devicesToExclude);
                    }
                    else
                    {
                        NonMembers.WhereNotIn(SecurityListMember.Properties.MemberType, devicesToExclude);
                    }
                }

            }
        }

        /// <summary>
        /// Only monitor lists are affected. Monitor types are collected from the license flags.
        /// CallbackMonitor is added only when the license lacks both IVR and premium IVR, while
        /// PortMonitor is added whenever IVR is missing.
        /// </summary>
        private void RestrictMonitorTypeLicense(bool filteringMembers)
        {
            if (ListType == SecurityListType.MonitorList)
            {

                LicenseInformation lic = Licensing.LicenseTracker.Get().GetLicenseInformation();
                var devicesToExclude = new List<SecurityRealTimeMonitorType>();

                // WFM licenses
                if (!lic.IsLicensedForWorkforceScheduling)
                {
                    devicesToExclude.Add(SecurityRealTimeMonitorType.AdherenceDetails);
                    devicesToExclude.Add(SecurityRealTimeMonitorType.AdherenceTimebar);
                }

                // Elderix CC licenses
                if (!lic.IsLicensedForElderixCC)
                {
                    devicesToExclude.Add(SecurityRealTimeMonitorType.ExtensionbyPosition);
                    devicesToExclude.Add(SecurityRealTimeMonitorType.ExtensionNow);
                }

                // IVR licenses
                if (!lic.IsLicensedForIVR)
                {
                    devicesToExclude.Add(SecurityRealTimeMonitorType.PortMonitor);
                    if (!lic.HasPremiumIvrLicense)
                        devicesToExclude.Add(SecurityRealTimeMonitorType.CallbackMonitor);
                }

            }
        }
 
        #region public methods
        /// <summary>
        /// Before the base loads the requested page, the members query is ordered by member type,
        /// filtered through Where(this, false), and restricted to rows of this list's type. The
        /// license restriction for the list's type is then applied. For report lists, the
        /// collection of licensed report types is loaded.
        /// </summary>
        public override void LoadMembers(int pageIndex, int pageSize)
        {
            Members.OrderBy(SecurityListMember.Properties.MemberType).Where(this, false).Where(SecurityList.Properties.ListType, ListType);

            base.LoadMembers(pageIndex, pageSize);

            if (ListType == SecurityListType.MonitorList)
            {
                RestrictMonitorTypeLicense(true);
            }

            if (ListType == SecurityListType.DeviceList)
            {
                RestrictDeviceTypeLicenses(true);
            }

            if (ListType == SecurityListType.ReportList)
            {
                var reportTypes = new ReportTypeCollection();
                reportTypes.GetAllLicensedReports().Load();
            }

        }

        /// <summary>
        /// Earlier conditions on NonMembers are cleared, and members are loaded first so that
        /// MemberIds reflects the current membership. Candidates are then rows of the same list
        /// type with no owning list whose id is not already a member. Skipping LoadMembers could
        /// let MemberIds miss members, so they would show up as non-members.
        /// </summary>
        public override void LoadNonMembers(int pageIndex, int pageSize)
        {
            NonMembers.ClearWhere();
            LoadMembers();

            NonMembers.OrderBy(SecurityListMember.Properties.MemberType)
                .WhereIsNull(SecurityListMember.Properties.ListRefId)
                .Where(SecurityListMember.Properties.ListType, ListType).WhereNotIn(SecurityListMember.Properties.ListMemberRefId, MemberIds.ToList());

            base.LoadNonMembers(pageIndex, pageSize);


            if (ListType == SecurityListType.MonitorList)
            {
                RestrictMonitorTypeLicense(false);
            }

            if (ListType == SecurityListType.DeviceList)
            {
                RestrictDeviceTypeLicenses(false);
            }
        }
        #endregion
        
        /// <summary>
        /// Registered metadata for each SecurityList property, mapping property names to column
        /// names. ID maps to Pkey, Created to CreatedOn and LastModified to ModifiedOn; SiteRefId
        /// has an empty column name.
        /// </summary>
        public static class Properties
        {
            private static SecurityList local;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static object sync = new object();
            private static object lLookupSync = new object();

            public static PropertyInfo<string> Description = BusinessBase.RegisterProperty<string>(typeof(SecurityList),
                new PropertyInfo<string>("Description", Resources.Description, string.Empty, RelationshipTypes.Child) { FieldName = "Description", FieldType = typeof(string) });

            public static PropertyInfo<Guid> ID = BusinessBase.RegisterProperty<Guid>(typeof(SecurityList),
                new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });

            public static PropertyInfo<string> Name = BusinessBase.RegisterProperty<string>(typeof(SecurityList),
                new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });

            public static PropertyInfo<SecurityListType> ListType = BusinessBase.RegisterProperty<SecurityListType>(typeof(SecurityList),
                new PropertyInfo<SecurityListType>("ListType", "ListType", SecurityListType.Unknown, RelationshipTypes.Child) { FieldName = "ListType", FieldType = typeof(int) });

            public static PropertyInfo<DateTime> Created = BusinessBase.RegisterProperty<DateTime>(typeof(SecurityList),
                new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<DateTime> LastModified = BusinessBase.RegisterProperty<DateTime>(typeof(SecurityList),
                new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });

            public static PropertyInfo<string> CreatedBy = BusinessBase.RegisterProperty<string>(typeof(SecurityList),
                new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });

            public static PropertyInfo<string> LastModifiedBy = BusinessBase.RegisterProperty<string>(typeof(SecurityList),
                new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            public static PropertyInfo<Guid> SiteRefId = BusinessBase.RegisterProperty<Guid>(typeof(SecurityList),
                new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(Guid) });

            /// <summary>
            /// Lazily creates one private SecurityList whose FieldManager lists the registered
            /// properties, taking a lock around its creation.
            /// </summary>
            private static SecurityList Local
            {
                get
                {
                    if (null == local)
                    {
                        lock (sync)
                        {
                            local = new SecurityList();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Runs from the static constructor after the table name is set, so the base entity's
            /// Name and ID use this class's column names.
            /// </summary>
            internal static void Initialize() 
            {  
                Entity<SecurityList>.Properties.Name.FieldName = Name.FieldName;
                Entity<SecurityList>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Looks the name up in the shared dictionary; a name that was never registered makes
            /// the dictionary indexer throw KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// On the first call, the dictionary is filled under lLookupSync from the registered
            /// properties, keyed by property name; a later duplicate name overwrites an earlier
            /// one. Every call returns the same dictionary instance.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (null == mPropInfoLookup)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo; });
                    }
                }
                return mPropInfoLookup;
            }
        }

    }

    /// <summary>
    /// Collection of security lists. Its table name is read from the generic entity base, which
    /// SecurityList's static constructor sets.
    /// </summary>
    [Serializable]
    public class SecurityListCollection : EntityCollection<SecurityListCollection, SecurityList>
    {
        protected override string TableName
        {
            get { return Entity<SecurityList>.TableName; }
        }

        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {
            return base.GetMandatoryCSVFields();
        }
    }
}
