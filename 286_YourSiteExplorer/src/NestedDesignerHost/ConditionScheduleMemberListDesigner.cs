/*
 * Edits a flat list of ConditionScheduleMember entries through a grouped collection designer, in
 * which each entry's DecisionType is the operator joining it to the next entry. Groupings are not
 * stored on the list itself but in a GuidGroupingContainer handed to the root designer. Nested
 * designers built by Generate_Group_Designer read their groupings through CollectionRoot, so only
 * the root's container answers DataSourceGroupings. Each new member gets a fresh ID, which doubles
 * as its grouping key, plus today's full-day time span and a numeric name.
 * Generate_Group_DataSource picks a group's operator from its first member, or from the last
 * member of the first subgroup that holds that member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.NestedDesignerHost.Definitions;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost
{
    /// <summary>
    /// Can't nest collection designers but can nest Object designers or GroupedObject designers
    /// </summary>
    public class ConditionScheduleMemberListDesigner : GuidGroupedObjectCollectionDesigner<List<ConditionScheduleMember>,
        ConditionScheduleMember, CombinationOperator>
    {
        /// <summary>
        /// Holds the container whose GuidConditionGroupings back this designer's groupings. The two
        /// root constructors set it, and the nested constructor leaves it null.
        /// </summary>
        private GuidGroupingContainer m_GroupingProvider;

        #region Construction

        /// <summary>
        /// Root constructor for a designer placed directly on a host. The four lambdas are constant
        /// predicates passed to the base and are the same in all three constructors.
        /// </summary>
        public ConditionScheduleMemberListDesigner(INestedDesignerHost hostControl, GuidGroupingContainer groupingProvider) : base(hostControl,
            list => false, list => true, csm => false, csm => true)
        {
            m_GroupingProvider = groupingProvider;
        }

        public ConditionScheduleMemberListDesigner(NestedDesigner parentDesigner, GuidGroupingContainer groupingProvider) : base(parentDesigner,
            list => false, list => true, csm => false, csm => true)
        {
            m_GroupingProvider = groupingProvider;
        }

        /// <summary>
        /// Builds a nested designer for one grouping and its join operator. It keeps no provider of
        /// its own, so it reads groupings through CollectionRoot.
        /// </summary>
        public ConditionScheduleMemberListDesigner(ConditionScheduleMemberListDesigner parentDesigner, GuidGrouping group, CombinationOperator groupJoin)
            : base(parentDesigner, 
                     group, 
                      groupJoin,
                      list => false, list => true, csm => false, csm => true) { }

        #endregion
        protected override CombinationOperator Get_Default_Join()
        {
			return CombinationOperator.And;
        }
        
        protected override void Set_Object_JoinData(ConditionScheduleMember obj, CombinationOperator join)
        {
            obj.DecisionType = join;
        }

        protected override CombinationOperator Get_Object_JoinData(ConditionScheduleMember obj)
        {
            return obj.DecisionType;
        }

        /// <summary>
        /// Order is the member's position in the root's list, not a stored field, so only moving
        /// the entry in that list changes its index.
        /// </summary>
        public override int Get_OrderedIndex(ConditionScheduleMember entity)
        {
            return CollectionRoot.DataSource.IndexOf(entity);
        }

        protected override void Set_OrderedIndex(ConditionScheduleMember entity, int value)
        {
            //Just a list of times - no sorting necessary
        }


        #region various Function Delegates needed to hook up to abstraction in superclass

        //GROUPINGS ARE REPRESENTED BY THE SUB DESIGNERS

        protected override void DataSourceGroupings_Remove(GuidGrouping toRemove)
        {
            m_GroupingProvider.RemoveGrouping(toRemove);
        }


        protected override void DataSourceGroupings_Add(GuidGrouping toAdd)
        {
            m_GroupingProvider.AddGrouping(toAdd);
        }

        protected override ConditionScheduleMember GetEntityByGroupingID(Guid groupingID)
        {
            // SingleOrDefault throws InvalidOperationException if two members share the ID. With
            // no match, a blank member that is not in the list is returned instead of null, so
            // callers reading DecisionType never get null.
            ConditionScheduleMember entity = DataSource.SingleOrDefault(e => GroupingID(e) == groupingID);

            if(entity == null)
            {
                entity = new ConditionScheduleMember();
            }

            return entity;
        }

        /// <summary>
        /// Equality is by ID only, so two instances with the same ID count as one entity even if
        /// their other fields differ.
        /// </summary>
        protected override bool Objects_Are_Equal(ConditionScheduleMember a, ConditionScheduleMember b)
        {
            return a.ID == b.ID;
        }

        protected override void DataSource_Remove(ConditionScheduleMember toRemove)
        {
            DataSource.Remove(toRemove);
        }

        protected override void DataSource_Add(ConditionScheduleMember toAdd)
        {
            DataSource.Add(toAdd);
        }

        /// <summary>
        /// The member's ID is its grouping key. A null entity maps to Guid.Empty, so a lookup on an
        /// absent entity still yields a key.
        /// </summary>
        protected override Guid GroupingID(ConditionScheduleMember entity)
        {
            if(entity == null)
            {
                return Guid.Empty;
            }
            return entity.ID;
        }

        //Entities are contained within Grouping Provider so must be returned
        public override ICollection<GuidGrouping> DataSourceGroupings
        {
            get
            {
                // Nested designers pass the request up to the root, whose provider holds every
                // grouping.
                if( this != CollectionRoot)
                {
                    return CollectionRoot.DataSourceGroupings;
                }

                // Without a provider, each call returns a new empty list, so anything added to it
                // is not kept.
                if (m_GroupingProvider != null)
                {
                    return m_GroupingProvider.GuidConditionGroupings;
                }
                else return new List<GuidGrouping>();
            }
        }

        #endregion
        
        #region ObjectCollectionDesigner implementation (Generating designer data)

        protected override List<ConditionScheduleMember> Generate_This_DataSource()
        {
            List<ConditionScheduleMember> list = new List<ConditionScheduleMember>();

            return list;
        }

        protected override ConditionScheduleMember Generate_Child_DataSource()
        {
            ConditionScheduleMember csm = new ConditionScheduleMember();

            // A fresh ID is needed because GroupingID uses it as the grouping key. The operator is
            // copied from this designer's GroupingData.
            csm.ID = Guid.NewGuid();
            csm.DecisionType = GroupingData;

            // The span is today in local time, from midnight to 23:59:59.
            DateTime now = DateTime.Now;
            csm.StartDate = new DateTime( now.Year, now.Month, now.Day, 0, 0, 0);
            csm.EndDate = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
            // The name is the current count plus one: with three members, the new one is named
            // "4".
            csm.Name = (string.Empty + (DataSource.Count + 1).ToString());

            return csm;
        }

        protected override CombinationOperator Generate_Group_DataSource(GuidGrouping group)
        {
			if (group == null)
            {
				return CombinationOperator.And; //And is the default for a null grouping (not one belonging to the root designer)
            }

			// Example: in a group of A, B and C where A also starts a subgroup of A and B, the
			// result is B's DecisionType. If no subgroup holds A, A's own DecisionType is used. A
			// group with one member falls through to And.
			if (GF_Group_Contained_Objects(group).Count > 1) //If their are more than one object grouped together, it's an 'if(...)'
			{
				var result = GetEntityByGroupingID(group.StartingCondition);

				var firstObject = group.StartingCondition;
				var potentialGroups = GF_Group_Contained_Groups_Exclusive(group);
				var matchingGroup = potentialGroups.FirstOrDefault(g => GF_Group_Contains(g, GetEntityByGroupingID(firstObject))); //a group in this designer that contains firstObject

				if (matchingGroup != null)
				{
					var result2 = GetEntityByGroupingID(matchingGroup.EndingCondition).DecisionType;
					return result2; //if group is the same, then return group
				}

				return result.DecisionType; //otherwise return the following operation of this object
			}

			return CombinationOperator.And; //And is the default for an entry that is its own start and end of a 'group'
        }

        protected override GroupedObjectCollectionDesigner<List<ConditionScheduleMember>, ConditionScheduleMember, GuidGrouping, CombinationOperator> 
            Generate_Group_Designer(GuidGrouping group, CombinationOperator groupData)
        {
            // Each group gets a nested designer of this same type, carrying the group and its
            // computed operator.
            ConditionScheduleMemberListDesigner newDesigner = new ConditionScheduleMemberListDesigner(this, group, groupData);
            return newDesigner;
        }

        #endregion
    }
}
