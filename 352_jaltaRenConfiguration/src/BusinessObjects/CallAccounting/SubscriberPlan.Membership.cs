using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    /// <summary>
    /// The plan's paged memberships, as CarrierPlan keeps its trunk groups: subscribers and employees
    /// belong to a plan through their own plan reference, billing period options through the
    /// plan/option join table. Assignments are written after the plan row is saved.
    /// </summary>
    public partial class SubscriberPlan
    {
        /// <summary>The join table of SubscriberPlanBillingPeriodOptionMember (FKSubscriberPlan, FKOption).</summary>
        private const string cBillingPeriodOptionMembersTable = "tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members";

        [NotUndoable] private AssignmentHelper<SubscriberCollection, Subscriber> m_subscriberAssignmentHelper;
        [NotUndoable] private AssignmentHelper<EmployeeCollection, Employee> m_employeeAssignmentHelper;
        [NotUndoable] private AssignmentHelper<BillingPeriodOptionCollection, BillingPeriodOption> m_billingPeriodOptionAssignmentHelper;

        protected AssignmentHelper<SubscriberCollection, Subscriber> SubscriberAssignmentHelper =>
            m_subscriberAssignmentHelper ?? (m_subscriberAssignmentHelper = new AssignmentHelper<SubscriberCollection, Subscriber>());
        protected AssignmentHelper<EmployeeCollection, Employee> EmployeeAssignmentHelper =>
            m_employeeAssignmentHelper ?? (m_employeeAssignmentHelper = new AssignmentHelper<EmployeeCollection, Employee>());
        protected AssignmentHelper<BillingPeriodOptionCollection, BillingPeriodOption> BillingPeriodOptionAssignmentHelper =>
            m_billingPeriodOptionAssignmentHelper ?? (m_billingPeriodOptionAssignmentHelper = new AssignmentHelper<BillingPeriodOptionCollection, BillingPeriodOption>());

        private bool MembershipIsDirty =>
            (m_subscriberAssignmentHelper != null && (m_subscriberAssignmentHelper.PagingStateHelper.MembersDirtied.Count > 0 || m_subscriberAssignmentHelper.PagingStateHelper.MembersRemoved.Count > 0))
            || (m_employeeAssignmentHelper != null && (m_employeeAssignmentHelper.PagingStateHelper.MembersDirtied.Count > 0 || m_employeeAssignmentHelper.PagingStateHelper.MembersRemoved.Count > 0))
            || (m_billingPeriodOptionAssignmentHelper != null && (m_billingPeriodOptionAssignmentHelper.PagingStateHelper.MembersDirtied.Count > 0 || m_billingPeriodOptionAssignmentHelper.PagingStateHelper.MembersRemoved.Count > 0));

        private void MarkMembershipOld()
        {
            if (m_subscriberAssignmentHelper != null) m_subscriberAssignmentHelper.MarkOld();
            if (m_employeeAssignmentHelper != null) m_employeeAssignmentHelper.MarkOld();
            if (m_billingPeriodOptionAssignmentHelper != null) m_billingPeriodOptionAssignmentHelper.MarkOld();
        }

        #region Subscribers

        public SubscriberCollection AssignedSubscribers => SubscriberAssignmentHelper.Assigned;
        public SubscriberCollection UnassignedSubscribers => SubscriberAssignmentHelper.Unassigned;
        public void AssignSubscribers(Subscriber[] subscribers) { SubscriberAssignmentHelper.Assign(subscribers); }
        public void UnassignSubscribers(Subscriber[] subscribers) { SubscriberAssignmentHelper.Unassign(subscribers); }

        public SubscriberCollection LoadAssignedSubscribers(int aPageIndex, int aPageSize)
        {
            SubscriberAssignmentHelper.Assigned.Where(Subscriber.Properties.SubscriberPlanRefId, ID);
            return SubscriberAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);
        }

        /// <summary>Subscribers of no plan or of another plan (a subscriber has one plan).</summary>
        public SubscriberCollection LoadUnassignedSubscribers(int aPageIndex, int aPageSize)
        {
            SubscriberAssignmentHelper.Unassigned.Where(Subscriber.Properties.SubscriberPlanRefId, ID, CriteriaOperator.NotEquals)
                .WhereIsNull(Subscriber.Properties.SubscriberPlanRefId, global::jaltaRen.Common.CombinationOperator.Or);
            return SubscriberAssignmentHelper.LoadUnassigned(aPageIndex, aPageSize);
        }

        public int TotalNumberOfAssignedSubscribers() => SubscriberAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(SubscriberAssignmentHelper.Assigned);
        public int TotalNumberOfUnassignedSubscribers() => SubscriberAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(SubscriberAssignmentHelper.Unassigned);
        public int SynchronizeAssignedSubscriber(SubscriberCollection target, bool insertNewAssignments) => SubscriberAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
        public int SynchronizeUnassignedSubscriber(SubscriberCollection target, bool insertNewAssignments) => SubscriberAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);

        #endregion

        #region Employees

        public EmployeeCollection AssignedEmployees => EmployeeAssignmentHelper.Assigned;
        public EmployeeCollection UnassignedEmployees => EmployeeAssignmentHelper.Unassigned;
        public void AssignEmployees(Employee[] employees) { EmployeeAssignmentHelper.Assign(employees); }
        public void UnassignEmployees(Employee[] employees) { EmployeeAssignmentHelper.Unassign(employees); }

        public EmployeeCollection LoadAssignedEmployees(int aPageIndex, int aPageSize)
        {
            EmployeeAssignmentHelper.Assigned.Where(Employee.Properties.SubscriberPlanID, ID);
            return EmployeeAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);
        }

        public EmployeeCollection LoadUnassignedEmployees(int aPageIndex, int aPageSize)
        {
            EmployeeAssignmentHelper.Unassigned.Where(Employee.Properties.SubscriberPlanID, ID, CriteriaOperator.NotEquals)
                .WhereIsNull(Employee.Properties.SubscriberPlanID, global::jaltaRen.Common.CombinationOperator.Or);
            return EmployeeAssignmentHelper.LoadUnassigned(aPageIndex, aPageSize);
        }

        public int TotalNumberOfAssignedEmployees() => EmployeeAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(EmployeeAssignmentHelper.Assigned);
        public int TotalNumberOfUnassignedEmployees() => EmployeeAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(EmployeeAssignmentHelper.Unassigned);
        public int SynchronizeAssignedEmployee(EmployeeCollection target, bool insertNewAssignments) => EmployeeAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
        public int SynchronizeUnassignedEmployee(EmployeeCollection target, bool insertNewAssignments) => EmployeeAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);

        #endregion

        #region Billing period options

        public BillingPeriodOptionCollection AssignedBillingPeriodOptions => BillingPeriodOptionAssignmentHelper.Assigned;
        public BillingPeriodOptionCollection UnassignedBillingPeriodOptions => BillingPeriodOptionAssignmentHelper.Unassigned;
        public void AssignBillingPeriodOptions(BillingPeriodOption[] options) { BillingPeriodOptionAssignmentHelper.Assign(options); }
        public void UnassignBillingPeriodOptions(BillingPeriodOption[] options) { BillingPeriodOptionAssignmentHelper.Unassign(options); }

        /// <summary>The options joined to this plan (the member entity's linked plan reference).</summary>
        public BillingPeriodOptionCollection LoadAssignedBillingPeriodOptions(int aPageIndex, int aPageSize)
        {
            BillingPeriodOptionAssignmentHelper.Assigned.Where(SubscriberPlanBillingPeriodOptionMember.Properties.SubscriberPlanRefId, ID);
            return BillingPeriodOptionAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);
        }

        /// <summary>The options not joined to this plan: every option but the stored members.</summary>
        public BillingPeriodOptionCollection LoadUnassignedBillingPeriodOptions(int aPageIndex, int aPageSize)
        {
            var members = new BillingPeriodOptionCollection().Where(SubscriberPlanBillingPeriodOptionMember.Properties.SubscriberPlanRefId, ID).Load(-1, -1);
            BillingPeriodOptionAssignmentHelper.Unassigned.WhereMembership(Enumerable.Select(Enumerable.Cast<BillingPeriodOption>(members), option => option.ID).ToList(), true);
            return BillingPeriodOptionAssignmentHelper.LoadUnassigned(aPageIndex, aPageSize);
        }

        public int TotalNumberOfAssignedBillingPeriodOptions() => BillingPeriodOptionAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(BillingPeriodOptionAssignmentHelper.Assigned);
        public int TotalNumberOfUnassignedBillingPeriodOptions() => BillingPeriodOptionAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(BillingPeriodOptionAssignmentHelper.Unassigned);
        public int SynchronizeAssignedBillingPeriodOption(BillingPeriodOptionCollection target, bool insertNewAssignments) => BillingPeriodOptionAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
        public int SynchronizeUnassignedBillingPeriodOption(BillingPeriodOptionCollection target, bool insertNewAssignments) => BillingPeriodOptionAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);

        #endregion

        /// <summary>Writes the assignments made since the plan was loaded: the members' plan references and the option join rows.</summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            base.InsertUpdateQueryPostOp(aConnection);
            if (m_subscriberAssignmentHelper != null)
                WriteReferences(aConnection, Subscriber.TableName, Subscriber.Properties.ID.FieldName, Subscriber.Properties.SubscriberPlanRefId.FieldName, m_subscriberAssignmentHelper.PagingStateHelper);
            if (m_employeeAssignmentHelper != null)
                WriteReferences(aConnection, Employee.TableName, Employee.Properties.ID.FieldName, Employee.Properties.SubscriberPlanID.FieldName, m_employeeAssignmentHelper.PagingStateHelper);
            if (m_billingPeriodOptionAssignmentHelper == null) return;
            using (var cmd = aConnection.CreateCommand())
            {
                foreach (BillingPeriodOption option in Enumerable.Concat(Enumerable.Cast<BillingPeriodOption>(m_billingPeriodOptionAssignmentHelper.PagingStateHelper.MembersRemoved), Enumerable.Cast<BillingPeriodOption>(m_billingPeriodOptionAssignmentHelper.PagingStateHelper.MembersDirtied)))
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = string.Format("DELETE FROM {0} WHERE FKSubscriberPlan = @Plan AND FKOption = @Option", cBillingPeriodOptionMembersTable);
                    mDbWrapper.AddParamWithValue(cmd, "@Plan", ID);
                    mDbWrapper.AddParamWithValue(cmd, "@Option", option.ID);
                    cmd.ExecuteNonQuery();
                }
                foreach (BillingPeriodOption option in Enumerable.Cast<BillingPeriodOption>(m_billingPeriodOptionAssignmentHelper.PagingStateHelper.MembersDirtied))
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = string.Format("INSERT INTO {0} (FKSubscriberPlan, FKOption) VALUES (@Plan, @Option)", cBillingPeriodOptionMembersTable);
                    mDbWrapper.AddParamWithValue(cmd, "@Plan", ID);
                    mDbWrapper.AddParamWithValue(cmd, "@Option", option.ID);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Sets each newly assigned member's plan reference to this plan and clears it on each removed one.</summary>
        private void WriteReferences<T, C>(IDbConnection aConnection, string table, string idField, string planField, MembershipPagingStateHelper<T, C> state)
            where T : EntityCollection<T, C>, new() where C : Entity<C>
        {
            using (var cmd = aConnection.CreateCommand())
            {
                foreach (var pair in Enumerable.Concat(Enumerable.Select(Enumerable.Cast<C>(state.MembersDirtied), m => Tuple.Create(m, true)), Enumerable.Select(Enumerable.Cast<C>(state.MembersRemoved), m => Tuple.Create(m, false))))
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = string.Format("UPDATE {0} SET {1} = @Plan WHERE {2} = @Member", table, planField, idField);
                    if (pair.Item2) mDbWrapper.AddParamWithValue(cmd, "@Plan", ID);
                    else mDbWrapper.AddParamWithValue(cmd, "@Plan", DBNull.Value);
                    mDbWrapper.AddParamWithValue(cmd, "@Member", pair.Item1.ID);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
