/*
 * Edits a RoutingRuleCollection as a grouped designer, in which each RoutingRule's Operator joins
 * it to the next rule and its SequenceNumber gives its order. Groupings live in the collection's
 * own Groupings container, which is created on first read if missing. The parent-rule delegate
 * given to the root is copied into every nested designer built by Generate_Group_Designer, so new
 * rules at any depth point to the same parent rule. Group operators are derived by the same
 * start-member and subgroup rule used for condition schedules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.NestedDesignerHost.Definitions;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost
{
    public class RoutingRuleCollectionDesigner : GroupedEntityCollectionDesigner<RoutingRuleCollection, RoutingRule, RuleOperators>
    {
        /// <summary>
        /// Resolves the owning Rules from the host. It is called each time a child rule is
        /// generated, and ID is read from its result directly, so it must return a non-null rule
        /// then.
        /// </summary>
        private Func<INestedDesignerHost, Rules> f_GetParentRule;

        /// <summary>
        /// Constructor for an RoutingRuleCollection is designed to be the 'top-level' designer
        /// for all other NestedDesigners.
        /// </summary>
        public RoutingRuleCollectionDesigner(INestedDesignerHost hostControl, Func<INestedDesignerHost, Rules> getParentRule) : base(hostControl)
        {
            f_GetParentRule = getParentRule;
        }

        /// <summary>
        /// Constructor for an RoutingRuleCollection is designed to be the 'top-level' designer
        /// for all other NestedDesigners.
        /// </summary>
        public RoutingRuleCollectionDesigner(NestedDesigner parentDesigner, Func<INestedDesignerHost, Rules> getParentRule) : base(parentDesigner)
        {
            f_GetParentRule = getParentRule;
        }

        #region Designer/Collection-Designer Construction

        //Added for 'nested' designers
        public RoutingRuleCollectionDesigner(RoutingRuleCollectionDesigner parentDesigner, GuidGrouping group, RuleOperators groupJoin) : base(parentDesigner, group, groupJoin) {
            // Copied from the parent so that nested designers link new rules to the same parent as
            // the root does.
            f_GetParentRule = parentDesigner.f_GetParentRule;
        }

        protected override RuleOperators Get_Default_Join()
        {
            return RuleOperators.And;
        }

        protected override void Set_Object_JoinData(RoutingRule obj, RuleOperators join)
        {
            obj.Operator = join;
        }

        protected override RuleOperators Get_Object_JoinData(RoutingRule obj)
        {
            return obj.Operator;
        }

        /// <summary>
        /// Order is read from and written to SequenceNumber, so the stored value, not the list
        /// position, defines the ordering.
        /// </summary>
        public override int Get_OrderedIndex(RoutingRule entity)
        {
            return entity.SequenceNumber;
        }

        protected override void Set_OrderedIndex(RoutingRule entity, int value)
        {
            entity.SequenceNumber = value;
        }
        
        #endregion

        #region various Function Delegates needed to hook up to abstraction in superclass
        protected override void DataSourceGroupings_Remove(GuidGrouping toRemove)
        {
            DataSource.Groupings.RemoveGrouping(toRemove);
        }

        protected override void DataSourceGroupings_Add(GuidGrouping toAdd)
        {
            DataSource.Groupings.AddGrouping(toAdd);
        }

        /// <summary>
        /// The rule ID doubles as its grouping key. Its ID is read directly, so entity must not be
        /// null.
        /// </summary>
        protected override Guid GroupingID(RoutingRule entity)
        {
            return entity.ID;
        }

        public override ICollection<GuidGrouping> DataSourceGroupings
        {
            get
            {
                // A missing container is created and stored on the collection on first access, so
                // later adds and removes through DataSource.Groupings find it.
                if(DataSource.Groupings == null)
                {
                    DataSource.Groupings = new GuidGroupingContainer();
                }
                return DataSource.Groupings.GuidConditionGroupings;
            }
        }

        #endregion

        #region ObjectCollectionDesigner implementation (Generating designer data)

        protected override RoutingRuleCollection Generate_This_DataSource()
        {
            RoutingRuleCollection newRuleCollection = new RoutingRuleCollection();

            return newRuleCollection;
        }

        protected override RoutingRule Generate_Child_DataSource()
        {
            RoutingRule newRule = RoutingRule.New();

            // The new rule takes this designer's GroupingData as its join operator.
            newRule.Operator = GroupingData;
            // Sequence numbers start at zero: with three rules, the new one gets 3, which places
            // it last.
            newRule.SequenceNumber = DataSource.Count;
            // Each new rule starts as an emergency-mode test set to No. DisplayValue is computed
            // only after Type, Value and FKRule are set so the text matches them, and Validate
            // runs last on the finished rule.
            newRule.Type = RuleTypes.EmergencyModeEnabled;
            newRule.Value = EmergencyModeEnabled.No.ToString();
            newRule.FKRule = f_GetParentRule(Host).ID;
            newRule.DisplayValue = DDRoutingRuleCollection.f_EntityDisplay(newRule);
            newRule.Validate();

            return newRule;
        }
        protected override RuleOperators Generate_Group_DataSource(GuidGrouping group)
        {
            if (group == null)
            {
                return RuleOperators.And; //default for a null grouping (not one belonging to the root designer)
            }

            // Example: if rules R1, R2 and R3 form a group and R1 starts a subgroup ending at R2,
            // R2's Operator is returned. If no subgroup holds R1, R1's own Operator is used.
            if (GF_Group_Contained_Objects(group).Count > 1) //If there is more than one object grouped together, it's an 'if(...)'
            {
                RoutingRule gData = GetEntityByGroupingID(group.StartingCondition);

                var firstObject = group.StartingCondition;
                var potentialGroups = GF_Group_Contained_Groups_Exclusive(group);
                var matchingGroup = potentialGroups.FirstOrDefault(g => GF_Group_Contains(g, GetEntityByGroupingID(firstObject))); //a group in this designer that contains firstObject
                

                if (matchingGroup != null)
                {
                    var gDataBecauseTextboxWasFailingCorrectly = GetEntityByGroupingID(matchingGroup.EndingCondition).Operator;
                    return gDataBecauseTextboxWasFailingCorrectly; //if group is the same, then return group
                }

                return gData.Operator; //otherwise return the following operation of this object
            }

            return RuleOperators.And; //default for an entry that is its own start and end of a 'group'
        }

        protected override GroupedObjectCollectionDesigner<RoutingRuleCollection, RoutingRule, GuidGrouping, RuleOperators> Generate_Group_Designer(GuidGrouping group, RuleOperators groupData)
        {
            // Each group gets a nested designer of this same type, which inherits the parent-rule
            // delegate.
            RoutingRuleCollectionDesigner newDesigner = new RoutingRuleCollectionDesigner(this, group, groupData);
            return newDesigner;
        }

		#endregion
	}
}
