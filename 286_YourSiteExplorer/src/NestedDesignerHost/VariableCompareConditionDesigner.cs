/*
 * Edits a ConditionVariableCompare as a nested designer whose single child is a grouped collection
 * designer over its VariableCompareCondition items. SyncFromDataSource rebuilds that child on
 * every sync. It passes the DataSource's Groupings as the grouping container and then assigns the
 * conditions. The collection designer keeps order in SequenceNumber and the join operator in
 * DecisionType, and it stores groupings only in the root designer's container; nested group
 * designers read them through CollectionRoot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Csla;
using YourSiteExplorer.NestedDesignerHost.Definitions;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.CustomControls;
using YourSiteExplorer.NestedDesignerHost.NDOverlays;

namespace YourSiteExplorer.NestedDesignerHost
{
    /// <summary>
    /// Its validity and dirty checks are fixed delegates, so this designer always reports valid and
    /// never dirty on its own.
    /// </summary>
    public class VariableCompareConditionDesigner : ObjectDesigner<Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare>
    {
        #region Construction
        public VariableCompareConditionDesigner(INestedDesignerHost hostControl)
            : base(hostControl,GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator>.Types.CollectionRoot,mIsDirty,mIsValid)
        {
        }
        public VariableCompareConditionDesigner(NestedDesigner parentDesigner)
            : base(parentDesigner,GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator>.Types.CollectionRoot,mIsDirty,mIsValid)
        {
        }
        #endregion
        /// <summary>
        /// Static so that it can be passed in the base-constructor call, where instance members
        /// cannot be referenced.
        /// </summary>
        private static readonly Func<ObjectDesigner<Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare>,bool> mIsValid = 
            (cvc)=>{return true;};
        private static readonly Func<ObjectDesigner<Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare>,bool> mIsDirty =
            (cvc) => { return false; };
        public VariableCompareConditionCollectionDesigner GroupingDesigner
        {
            // Null until SyncFromDataSource has created the child.
            get { return ChildDesigners.OfType<VariableCompareConditionCollectionDesigner>().FirstOrDefault(); }
            // Setting adds another child rather than replacing one; SyncFromDataSource removes all
            // children first, so only one is present.
            private set { AddChildDesigners(new List<NestedDesigner>() { value }); }
        }

        public override void SyncFromDataSource()
        {
            using (new NDLoader<VariableCompareConditionDesigner>(this))
            {
                // Each old child is removed from Controls and from the child list, then disposed,
                // so no stale designer survives a resync.
                while (ChildDesigners.Count > 0)
                {
                    var oldChild = ChildDesigners.First();
                    this.Controls.Remove(oldChild);
                    ChildDesigners.Remove(oldChild);
                    oldChild.Dispose();
                }
                
                if (DataSource != null)
                {
                    // DataSource.Groupings becomes the grouping container for the new collection
                    // designer.
                    GroupingDesigner = new VariableCompareConditionCollectionDesigner(this, DataSource.Groupings);
                }
                // GroupingDesigner is null when DataSource was null, because every child was
                // removed above; the designer then stays empty.
                if (GroupingDesigner != null && DataSource != null)
                {
                    GroupingDesigner.DataSource = DataSource.GetUnsafeConditions();
                }
            }
        }
    }

    public class VariableCompareConditionCollectionDesigner : GroupedEntityCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, CombinationOperator>
    {
        private readonly GuidGroupingContainer mGroupingProvider;

        public VariableCompareConditionCollectionDesigner(INestedDesignerHost hostControl, GuidGroupingContainer groupingProvider)
            : base(hostControl)
        {
            mGroupingProvider = groupingProvider;
        }
        /// <summary>
        /// Create top-level collection control
        /// </summary>
        /// <param name="parentDesigner"></param>
        /// <param name="groupingProvider"></param>
        public VariableCompareConditionCollectionDesigner(NestedDesigner parentDesigner, GuidGroupingContainer groupingProvider)
            : base(parentDesigner)
        {
            mGroupingProvider = groupingProvider;
        }

        /// <summary>
        ///  Create child collection control
        /// </summary>
        /// <param name="parentDesigner"></param>
        /// <param name="group"></param>
        /// <param name="groupJoin"></param>
        public VariableCompareConditionCollectionDesigner(VariableCompareConditionCollectionDesigner parentDesigner, GuidGrouping group, jaltaRen.Common.CombinationOperator groupJoin)
            : base(parentDesigner,group,groupJoin)
        {
            
        }

        public override System.Collections.Generic.ICollection<GuidGrouping> DataSourceGroupings
        {
            get 
            {
                // Group designers built with the third constructor have no provider, so they read
                // the root's groupings.
                if (this != CollectionRoot) { return CollectionRoot.DataSourceGroupings; }
                if (mGroupingProvider != null) { return mGroupingProvider.GuidConditionGroupings; }
                // A root without a provider gets a new empty list on each read, so anything added
                // to that list is not kept.
                return new List<GuidGrouping>();
            }
        }
        public override int Get_OrderedIndex(VariableCompareCondition entity)
        {
            return entity.SequenceNumber;
        }            
        protected override CombinationOperator Get_Default_Join()
        {
            return jaltaRen.Common.CombinationOperator.And;
        }       
        protected override void Set_Object_JoinData(VariableCompareCondition obj, CombinationOperator join)
        {
            // The join operator is stored on the condition's DecisionType.
            obj.DecisionType = join;
        }
        protected override CombinationOperator Get_Object_JoinData(VariableCompareCondition obj)
        {
            return obj.DecisionType;
        }
        protected override void Set_OrderedIndex(VariableCompareCondition entity, int value)
        {
            entity.SequenceNumber = value;
        }
        protected override void DataSourceGroupings_Remove(GuidGrouping toRemove)
        {
            mGroupingProvider.RemoveGrouping(toRemove);
        }
        protected override void DataSourceGroupings_Add(GuidGrouping toAdd)
        {
            mGroupingProvider.AddGrouping(toAdd);
        }
        protected override Guid GroupingID(VariableCompareCondition entity)
        {
            // A null entity maps to Guid.Empty.
            if (entity != null) { return entity.GroupingID; }
            return Guid.Empty;
        }    
        protected override VariableCompareConditionCollection Generate_This_DataSource()
        {
            return new VariableCompareConditionCollection();
        }
        protected override VariableCompareCondition Generate_Child_DataSource()
        {   
            // A new condition gets a fresh id, the current GroupingData as its join, and
            // SequenceNumber equal to the current count. With three conditions, the new one gets 3
            // and sorts last.
            VariableCompareCondition cv = VariableCompareCondition.New();
            cv.VariableCompareConditionId = Guid.NewGuid();
            cv.DecisionType = GroupingData;
            cv.SequenceNumber = DataSource.Count;
            NDDVariableCompare cvRoot = Host.Definition as NDDVariableCompare;
            // For email to/from activities the operator starts as Contains; otherwise the value
            // set by New is kept.
            if(cvRoot != null && cvRoot.IsEmailToFromActivity()) { cv.Operator = jaltaRen.Common.eOperator.Contains; }
            return cv;
        } 
        protected override CombinationOperator Generate_Group_DataSource(GuidGrouping group)
        {
            // A null group, or a group with at most one object, joins with And.
            if (group == null) { return CombinationOperator.And; }
            if (GF_Group_Contained_Objects(group).Count > 1)
            {
                // Example: in a group holding A, B and C, if an exclusive inner group contains A
                // and ends at B, B's DecisionType is used; otherwise A's DecisionType is used.
                VariableCompareCondition firstEntityInGroup = this.GetEntityByGroupingID(group.StartingCondition);
                List<GuidGrouping> AdjacentOr = GF_Group_Contained_Groups_Exclusive(group);//Any Groups in the exclusive expansion of this group
                if (AdjacentOr.Any(g => GF_Group_Contains(g, firstEntityInGroup)))
                {
                    return GetEntityByGroupingID(AdjacentOr.First(g => GF_Group_Contains(g, firstEntityInGroup)).EndingCondition).DecisionType;
                }
                else { return firstEntityInGroup.DecisionType; }
            }
            return CombinationOperator.And;
        }
        protected override GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator> Generate_Group_Designer(GuidGrouping group, CombinationOperator groupData)
        {
            return new VariableCompareConditionCollectionDesigner(this, group, groupData);
        }
    }
}
