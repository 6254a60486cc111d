/*
 * Holds a list of Subscriber entities and adds filter builders that narrow it by group membership
 * or by subscriber plan, and each filter returns the same collection so calls can be chained. The
 * plan filters wrap their condition between BeginWhereGroup and EndWhereGroup, so each forms its
 * own group. QuickSetUp runs a setup command through the CSLA data portal. GetMandatoryCSVFields
 * adds to the base list of required CSV columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla;
using Csla.Core;
using Csla.Data;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    [Serializable]
    public class SubscriberCollection : EntityCollection<SubscriberCollection, Subscriber>
    {
        #region Class Constructor
        public SubscriberCollection() { }
        private SubscriberCollection(IDataReader aDataReader) : base(aDataReader) { }
        #endregion

        internal static SubscriberCollection Get(IDataReader aDataReader)
        {
            return new SubscriberCollection(aDataReader);
        }

        /// <summary>
        /// Delegates to the base WhereMembership, passing aReturnNonMembers unchanged.
        /// </summary>
        public SubscriberCollection Where(SubscriberGroup aGroup, Boolean aReturnNonMembers)
        {
            return WhereMembership(aGroup, aReturnNonMembers); 
        }

        public SubscriberCollection WhereAssignedToSubscriberPlan(Guid ID)
        {
            BeginWhereGroup();
            {
                // Matches subscribers whose SubscriberPlanRefId equals the given ID; the group
                // keeps it separate from other chained conditions.
                Where(Subscriber.Properties.SubscriberPlanRefId, ID);
            }
            EndWhereGroup();

            return this;
        }

        public SubscriberCollection WhereIsNotAssignedToSubscriberPlan()
        {
            BeginWhereGroup();
            {
                // Counterpart of WhereAssignedToSubscriberPlan: matches subscribers with no plan
                // reference.
                WhereIsNull(Subscriber.Properties.SubscriberPlanRefId);

            }
            EndWhereGroup();

            return this;
        }

        public static QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
        {
            // The as cast yields null when qsInfo is not a QuickSetupInfoSubscriber, and that null
            // is what the command receives.
            return DataPortal.Execute<QuickSetupSubscriberCommand>(new QuickSetupSubscriberCommand(qsInfo as QuickSetupInfoSubscriber)).Result; 
        }

        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {
            var Result = base.GetMandatoryCSVFields();

            // Reporting is appended after the base fields, so it is required in addition to them.
            Result.Add(Subscriber.Properties.Reporting);

            return Result;
        }

        protected override String TableName
        {
            get
            {
                return Entity<Subscriber>.TableName;
            }
        }
    }
}
