/*
 * Represents a schedule row in tblCCS_Schedule and the employees linked to it through
 * tblCCS_ScheduleEmployeeRelation. The static constructor sets the table name and copies this
 * class's ID and display-name column names into the generic entity metadata, so base-class queries
 * use these columns. On save, AdditionalParams adds the three schedule-specific columns, and
 * LoadFields reads them back after the base fields. Adding or removing a member runs a command
 * that carries both the schedule ID and the employee ID. Member and non-member lists are filtered
 * by the current MemberIds before the base class pages them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Csla;
using Csla.Core;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public class Schedule : EntityMembership<Schedule, Employee, EmployeeCollection>
    {
        #region Constants

        /// <summary>
        /// Column in the relation table that holds the employee side of each link; ChildIdField
        /// passes it to the base membership logic.
        /// </summary>
        private const string EmployeeIDField = "EmployeeID";

        #endregion

        #region RegisterProperties

        /// <summary>
        /// Registers each CSLA property with its column name and offers lookup of the registered
        /// metadata by property name.
        /// </summary>
        public static class Properties
        {
            private static Schedule local;
            static Properties()
            {
            }

            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(c => c.ID, fieldType: typeof(Guid), fieldName: "ScheduleID");
            public static PropertyInfo<string> Name = RegisterProperty<string>(c => c.Name, Resources.DisplayName, "", fieldName: "DisplayName", fieldType: typeof(string));
            public static PropertyInfo<byte> FirstDayOfScheduleWeek = RegisterProperty<byte>(c => c.FirstDayOfScheduleWeek, system: true);
            public static PropertyInfo<bool> IsActive = RegisterProperty<bool>(c => c.IsActive, Resources.IsActive);
            public static PropertyInfo<DateTime> AnnualStartDate = RegisterProperty<DateTime>(c => c.AnnualStartDate, system: true);
            /// <summary>
            /// Registered with an empty column name; the SiteRefId override below also ignores
            /// assignments and reports Guid.Empty.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(c => c.SiteRefId, Resources.SiteRefId, fieldName: "");

            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(c => c.Created, Resources.Created, fieldName: "CreatedOn");
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(c => c.LastModified, Resources.LastModified, fieldName: "ModifiedOn");
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(c => c.CreatedBy, Resources.CreatedBy, fieldName: "CreatedBy");
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(c => c.LastModifiedBy, Resources.LastModifiedBy, fieldName: "ModifiedBy");

            /// <summary>
            /// Creates one Schedule through the private constructor on first use, so GetAll can
            /// read the registered properties from its FieldManager.
            /// </summary>
            private static Schedule Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Schedule();
                        }
                    }
                    return local;
                }
            }
            /// <summary>
            /// Copies the column names registered here (ScheduleID, DisplayName) into the shared
            /// Entity&lt;Schedule&gt; metadata, so generic base queries target this table's
            /// columns.
            /// </summary>
            internal static void Initialize()
            {
                Entity<Schedule>.Properties.Name.FieldName = Name.FieldName;
                Entity<Schedule>.Properties.ID.FieldName = ID.FieldName;
            }

            private static object sync = new object();
            private static object lLookupSync = new object();
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Throws KeyNotFoundException when propertyName is not registered, because it uses the
            /// dictionary indexer.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                var lByName = GetAll();
                return lByName[propertyName];
            }

            /// <summary>
            /// Builds the name-to-metadata map once under lLookupSync and returns the same
            /// dictionary on later calls; if two registrations share a name, the later one
            /// overwrites the earlier.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }
                return mPropInfoLookup;
            }
        }

        #endregion

        #region Fields

        private byte mFirstDayOfScheduleWeek;
        private bool mIsActive;
        /// <summary>
        /// Starts at TimeUtil.SqlMinDate instead of DateTime's default, so a new schedule that was
        /// never loaded still sends that value through AdditionalParams.
        /// </summary>
        private DateTime mAnnualStartDate = TimeUtil.SqlMinDate;
        #endregion

        #region Properties

        [PropertyMetadata("ScheduleID")]
        public override Guid ID
        {
            get
            {
                return base.ID;
            }
        }

        [PropertyMetadata("DisplayName")]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        [PropertyMetadata("FirstDayOfScheduleWeek")]
        public byte FirstDayOfScheduleWeek
        {
            get
            {
                return mFirstDayOfScheduleWeek;
            }

            set
            {
                SetPropertyValue(ref mFirstDayOfScheduleWeek, value, Properties.FirstDayOfScheduleWeek);
            }
        }

        [PropertyMetadata("IsActive")]
        public bool IsActive
        {
            get
            {
                return mIsActive;
            }

            set
            {
                SetPropertyValue(ref mIsActive, value, Properties.IsActive);
            }
        }

        [PropertyMetadata("AnnualStartDate")]
        public DateTime AnnualStartDate
        {
            get
            {
                return mAnnualStartDate;
            }

            set
            {
                SetPropertyValue(ref mAnnualStartDate, value, Properties.AnnualStartDate);
            }
        }
        #endregion

        #region Inherited Properties

        /// <summary>
        /// Always returns Guid.Empty and discards any assigned value, so a schedule holds no site
        /// reference; the empty metadata matches the empty registered column name.
        /// </summary>
        [PropertyMetadata("")]
        public override Guid SiteRefId
        {
            get
            {
                return Guid.Empty;
            }

            set
            {

            }
        }

        #endregion

        /// <summary>
        /// Runs before the first Schedule is created. Setting the table name and calling
        /// Properties.Initialize here means every instance built afterwards sees the schedule
        /// column names.
        /// </summary>
        static Schedule()
        {
            Entity<Schedule>.SetTableName("tblCCS_Schedule");
            Properties.Initialize();
        }

        #region Factory Methods

        /// <summary>
        /// Each read builds a new, unsaved Schedule; the value is not cached.
        /// </summary>
        public static Schedule EmptySchedule
        {
            get { return new Schedule(); }
        }

        private Schedule()
        { /* require use of factory method */ }

        internal Schedule(Guid id)
            : base(id)
        {
        }

        public Schedule(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        #endregion

        /// <summary>
        /// ScheduleEmployeeMembership uses the same relation table, with the parent and child
        /// columns swapped.
        /// </summary>
        protected override string MembersTableName => "tblCCS_ScheduleEmployeeRelation";
        protected override string ChildIdField => EmployeeIDField;
        /// <summary>
        /// The parent side of each link is the schedule's own ID column, ScheduleID.
        /// </summary>
        protected override string ParentIdField => Properties.ID.FieldName;

        #region Business Methods

        protected override void AddBusinessRules()
        {
        }

        /// <summary>
        /// Passes the table name and display name to the base class as this entity's constraint
        /// values.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Name };
        }

        /// <summary>
        /// Adds only the three schedule-specific columns to the save parameters; ID, name and audit
        /// fields are not added here.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.FirstDayOfScheduleWeek, FirstDayOfScheduleWeek);
            AddParamTo(aParams, Properties.IsActive, IsActive);
            AddParamTo(aParams, Properties.AnnualStartDate, AnnualStartDate);
        }

        /// <summary>
        /// Base fields are loaded first, then the three schedule-specific columns are read by their
        /// registered property info.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);
            mFirstDayOfScheduleWeek = aQueryResult.GetField<byte>(Properties.FirstDayOfScheduleWeek);
            mIsActive = aQueryResult.GetField<bool>(Properties.IsActive);
            mAnnualStartDate = aQueryResult.GetField<DateTime>(Properties.AnnualStartDate);
        }

        /// <summary>
        /// Delete and add use the same two parameters, so a relation row is identified by the
        /// schedule and employee pair.
        /// </summary>
        protected override void SetupDeleteItemCommand(System.Data.IDbCommand aCommand, Employee aDeletedItem)
        {

            AddMemberParams(aCommand, aDeletedItem);
        }

        protected override void SetupAddedMemberCommand(System.Data.IDbCommand aCommand, Employee aMember)
        {
            AddMemberParams(aCommand, aMember);
        }

        /// <summary>
        /// Tells the base class which entity type describes the member side of this relation.
        /// </summary>
        protected override Type GetMemberType()
        {
            return typeof(ScheduleEmployeeMembership);
        }

        /// <summary>
        /// The membership filter must be set before base.LoadMembers runs the paged fetch;
        /// non-members use the same ID set with the flag set to true.
        /// </summary>
        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            Members.WhereMembership(MemberIds, false);
            base.LoadMembers(aPageIndex, aPageSize);
        }

        public override void LoadNonMembers(int aPageIndex, int aPageSize)
        {
            NonMembers.WhereMembership(MemberIds, true);
            base.LoadNonMembers(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Resets the member filter from the saved item's MemberIds before the base handler runs,
        /// so later member loads use the saved IDs.
        /// </summary>
        public override void OnAfterSave(Schedule aUpdatedItem)
        {
            Members.WhereMembership(aUpdatedItem.MemberIds, false);
            base.OnAfterSave(aUpdatedItem);
        }

        private void AddMemberParams(IDbCommand aCommand, Employee aMember)
        {
            mDbWrapper.AddParamWithValue(aCommand, Properties.ID, ID);
            mDbWrapper.AddParamWithValue(aCommand, "@EmployeeID", aMember.ID);
        }

        #endregion
    }
}
