/*
 * Lists billing period options, optionally filtered by whether they are linked to a given
 * subscriber plan. Both public filters route through WhereSubscriberPlanMembership, which builds a
 * membership query over the plan link members, orders the results by Name and loads them at once.
 */
using System;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Util;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
   [Serializable]
    public class BillingPeriodOptionCollection : EntityCollection<BillingPeriodOptionCollection, BillingPeriodOption>
    {
       /// <summary>
       /// The only way for other code to build a collection from an open reader, since the
       /// reader-based constructor is private.
       /// </summary>
       internal static BillingPeriodOptionCollection Get(IDataReader aDataReader)
       {
           return new BillingPeriodOptionCollection(aDataReader);
       }

       public BillingPeriodOptionCollection() { }

        private BillingPeriodOptionCollection(IDataReader aDataReader) : base(aDataReader) { }

        public BillingPeriodOptionCollection WhereIsAssignedToSubscriberPlan(Guid aId)
        {
            return WhereSubscriberPlanMembership(aId, false);
        }

        public BillingPeriodOptionCollection WhereIsNotAssignedToSubscriberPlan(Guid aId)
        {
            return WhereSubscriberPlanMembership(aId, true);
        }

        protected override string TableName { get { return Entity<BillingPeriodOption>.TableName; } }

        /// <summary>
        /// Passes aReturnNonMembers to WhereMembership along with the plan key column and aId,
        /// matching each member to an option through BillingPeriodOptionRefId; the assigned filter
        /// passes false and the unassigned filter passes true.
        /// </summary>
        private BillingPeriodOptionCollection WhereSubscriberPlanMembership(Guid aId, bool aReturnNonMembers)
        {
            return this.WhereMembership<
                SubscriberPlanBillingPeriodOptionMemberCollection, SubscriberPlanBillingPeriodOptionMember>
                (SubscriberPlanBillingPeriodOptionMember.Properties.SubscriberPlanRefId, aId, aReturnNonMembers,
                aMember => aMember.BillingPeriodOptionRefId).OrderBy(BillingPeriodOption.Properties.Name).Load();
        }
    }
}
