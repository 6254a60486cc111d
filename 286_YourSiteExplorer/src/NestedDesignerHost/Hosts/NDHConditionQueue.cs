/*
 * Edits a ConditionQueue made of QueueCondition members inside a nested designer host, using the
 * NDDQueueCondition definition's delegates. The constructor gives the base host inline accessors
 * for the member list and the groupings, plus the definition's ID, entity-display and join-display
 * functions. DisplayValue and GetExpression both pass the current DataSource and the same
 * definition delegates to NDUtility. One produces readable text and the other a persisted
 * QueueExpression.
 */
using Csla;
using System;
using System.ComponentModel;
using System.Linq;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.Definitions;
using YourSiteExplorer.Controls.NestedDesignerHost;

namespace YourSiteExplorer.NestedDesignerHost.Hosts
{
    [Serializable]
    public class NDHConditionQueue : NDHost<ConditionQueue, QueueCondition, YourSiteExplorer.NestedDesignerHost.Definitions.NDDQueueCondition>
    {
        /// <summary>
        /// The member accessor builds a new list from GetQueueCollection on every call, so the base
        /// host never holds the live sequence.
        /// </summary>
        public NDHConditionQueue()
            : base((DataSource) => { return DataSource.GetQueueCollection().ToList(); }
                , (DataSource) => { return DataSource.Groupings; }
                , NDDQueueCondition.f_GetID, NDDQueueCondition.f_EntityDisplay, NDDQueueCondition.f_JoinDisplay)
        {
        }
        /// <summary>
        /// Excluded from designer serialization because it is computed again from DataSource on
        /// every read.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String DisplayValue
        {
            get
            {
                return NDUtility.GetDisplayExpression<ConditionQueue, QueueCondition>(
                    this.DataSource,
                    YourSiteExplorer.NestedDesignerHost.Definitions.NDDQueueCondition.f_CollectionAccess,
                    YourSiteExplorer.NestedDesignerHost.Definitions.NDDQueueCondition.f_GroupAccess,
                    YourSiteExplorer.NestedDesignerHost.Definitions.NDDQueueCondition.f_GetID,
                    YourSiteExplorer.NestedDesignerHost.Definitions.NDDQueueCondition.f_EntityDisplay, 
                    YourSiteExplorer.NestedDesignerHost.Definitions.NDDQueueCondition.f_JoinDisplay);
            }
        }
        /// <summary>
        /// Setting WorkflowType replaces the whole Definition with a new NDDQueueCondition, and the
        /// getter reads the value back from whatever Definition currently holds.
        /// </summary>
        public WorkflowType WorkflowType { get { return (this.Definition as NDDQueueCondition).WorkflowType; } set { this.Definition = new NDDQueueCondition(value, true); } }
        public QueueExpression GetExpression()
        {
            // With no data source this returns an empty expression rather than null, so callers
            // can use the result directly.
            if (this.DataSource == null) return new QueueExpression();
            // The persisted expression is built from the members, their per-member and join
            // expressions, and the groupings, with f_GetID linking groupings back to members.
            return new QueueExpression(NDUtility.GetPersistedExpression<ConditionQueue, QueueCondition>(
                this.DataSource
                , YourSiteExplorer.NestedDesignerHost.Definitions.NDDQueueCondition.f_CollectionAccess
                , YourSiteExplorer.NestedDesignerHost.Definitions.NDDQueueCondition.f_MemberToExperession
                , YourSiteExplorer.NestedDesignerHost.Definitions.NDDQueueCondition.f_MemberJoinExperession
                , this.DataSource.Groupings.GetGroupings()

                #region GetID
                , YourSiteExplorer.NestedDesignerHost.Definitions.NDDQueueCondition.f_GetID));
            #endregion
        }
    }
}
