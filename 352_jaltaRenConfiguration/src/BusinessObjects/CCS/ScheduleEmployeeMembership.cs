/*
 * Describes the employee side of the schedule-employee relation. Entities of this type map to
 * tblCCS_Employee, and their links are stored in tblCCS_ScheduleEmployeeRelation with EmployeeID
 * as the parent column and ScheduleID as the child column, the reverse of Schedule. Besides the
 * base fields, it loads and saves one extra Reporting column, which is also its constraint value.
 * Member lists are sorted by name and limited to employees whose IsScheduled flag is true.
 * Non-member lists are sorted by name and filtered against this instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    public class ScheduleEmployeeMembership : EntityMembership<ScheduleEmployeeMembership, Employee, EmployeeCollection>
    {
        #region Constants

        internal const int fieldCount = 10;

        internal const string membersTableName = "tblCCS_ScheduleEmployeeRelation";
        private const string ReportingField = "Reporting";
        /// <summary>
        /// Parent and child are the reverse of Schedule: here EmployeeID is the parent column and
        /// ScheduleID the child column in the same relation table.
        /// </summary>
        private const string ScheduleEmployeeParentRefIdField = "EmployeeID";
        private const string ScheduleEmployeeChildRefIdField = "ScheduleID";

        #endregion

        /// <summary>
        /// Value of the Reporting column, set only by LoadFields and sent back on save.
        /// </summary>
        private string m_reporting;

        #region RegisterProperties

        public static class Properties
        {
            private static ScheduleEmployeeMembership local;
            static Properties()
            {
            }

            /// <summary>
            /// Unlike Schedule, the site reference is mapped to the FKSite column and the ID to
            /// Pkey.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(c => c.SiteRefId, Resources.SiteRefId, fieldName: "FKSite");
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(c => c.ID, fieldName: "Pkey");
            public static PropertyInfo<string> Name = RegisterProperty<string>(c => c.Name, Resources.Name, fieldName: "Name");
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(c => c.Created, Resources.Created, fieldName: "CreatedOn");
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(c => c.LastModified, Resources.LastModified, fieldName: "ModifiedOn");
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(c => c.CreatedBy, Resources.CreatedBy, fieldName: "CreatedBy");
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(c => c.LastModifiedBy, Resources.LastModifiedBy, fieldName: "ModifiedBy");

            /// <summary>
            /// Creates one instance through the private constructor on first use; it exists only so
            /// GetAll can list the registered properties.
            /// </summary>
            private static ScheduleEmployeeMembership Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new ScheduleEmployeeMembership();
                        }
                    }
                    return local;
                }
            }
            /// <summary>
            /// Copies Pkey and Name into the shared Entity&lt;ScheduleEmployeeMembership&gt;
            /// metadata so base queries use these columns.
            /// </summary>
            internal static void Initialize()
            {
                Entity<ScheduleEmployeeMembership>.Properties.Name.FieldName = Name.FieldName;
                Entity<ScheduleEmployeeMembership>.Properties.ID.FieldName = ID.FieldName;
            }

            private static object sync = new object();
            private static object lLookupSync = new object();
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            public static IPropertyInfo GetBy(string propertyName)
            {
                var lByName = GetAll();
                return lByName[propertyName];
            }

            /// <summary>
            /// Built once under lLookupSync from the registered properties and reused afterwards; a
            /// repeated name keeps the last registration.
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

        /// <summary>
        /// Sets the entity table to tblCCS_Employee, not the relation table; MembersTableName
        /// supplies the relation table separately.
        /// </summary>
        static ScheduleEmployeeMembership()
        {
            Entity<ScheduleEmployeeMembership>.SetTableName("tblCCS_Employee");
            Properties.Initialize();
        }

        #region Factory Methods

        private ScheduleEmployeeMembership()
        { /* require use of factory method */ }

        internal ScheduleEmployeeMembership(Guid id)
            : base(id)
        {
        }

        public ScheduleEmployeeMembership(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        #endregion

        /// <summary>
        /// The sort order and the IsScheduled filter are applied to Members before base.LoadMembers
        /// runs the paged fetch, so only scheduled employees appear, sorted by name.
        /// </summary>
        public override void LoadMembers(int aPageIndex, int aPageSize)
        {
            Members.OrderBy(Properties.Name)
                   .Where(Employee.Properties.IsScheduled, true);
            base.LoadMembers(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Non-members are filtered against this instance rather than by an explicit ID list, and
        /// are sorted by name before paging.
        /// </summary>
        public override void LoadNonMembers(int aPageIndex, int aPageSize)
        {
            NonMembers.OrderBy(Properties.Name)
                      .Where(this, true);
            base.LoadNonMembers(aPageIndex, aPageSize);
        }

        #region Business Methods

        protected override void AddBusinessRules()
        { }

        /// <summary>
        /// Reads Reporting after the base columns; the same value feeds ConstraintValues and the
        /// save parameters.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            base.LoadFields(aQueryResult);
            m_reporting = aQueryResult.GetField<string>(ReportingField);
        }

        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, m_reporting };
        }

        /// <summary>
        /// Reporting is added before AddRedundantParams adds its parameters.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, ReportingField, m_reporting);
            AddRedundantParams(aParams);
        }

        protected override string MembersTableName => membersTableName;
        protected override string ChildIdField => ScheduleEmployeeChildRefIdField;
        protected override string ParentIdField => ScheduleEmployeeParentRefIdField;
        /// <summary>
        /// Adds no parameters to the delete command; the matching override in Schedule is the one
        /// that supplies both IDs.
        /// </summary>
        protected override void SetupDeleteItemCommand(System.Data.IDbCommand aCommand, Employee aDeletedItem)
        {
        }

        protected override void SetupAddedMemberCommand(IDbCommand aCommand, Employee aMember)
        {
        }

        /// <summary>
        /// Loads no extra data after the base fetch.
        /// </summary>
        protected override void AdditionalFetches(object criteria) { }
        #endregion
    }
}
