/*
 * Adapts the generic grouped designer to queue conditions. Each condition's join is kept in its
 * DecisionType and its order in its SequenceNumber. Group definitions live in a
 * GuidGroupingContainer, which this designer adds to and removes from. Nested group designers are
 * created by Generate_Group_Designer with this designer as parent and read groupings through the
 * collection root. New conditions get a default comparison value chosen by their stat type, a
 * fresh id, GroupingData as their join and the current count as their sequence number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Csla;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost
{
    public class QueueConditionCollectionDesigner :
        GroupedEntityCollectionDesigner<QueueConditionCollection, QueueCondition, CombinationOperator>
    {
        #region Public Properties
        #region Private Properties
        /// <summary>
        /// Source and store for group definitions; only the two constructors taking a host or plain
        /// parent set it.
        /// </summary>
        private GuidGroupingContainer m_GroupingProvider;
        #endregion
        #endregion

        #region Private Fields
        /// <summary>
        /// Maps a host to a queue condition id; only the two constructors taking a host or plain
        /// parent set it.
        /// </summary>
        Func<INestedDesignerHost, Guid> f_GetQueueConditionId;

        /// <summary>
        /// Kept so that every nested group designer can be built with the same four tests.
        /// </summary>
        Func<ObjectDesigner<QueueConditionCollection>, bool> f_isGroupDirty;
        Func<ObjectDesigner<QueueConditionCollection>, bool> f_isGroupValid;
        Func<ObjectDesigner<QueueCondition>, bool> f_isEntityDirty;
        Func<ObjectDesigner<QueueCondition>, bool> f_isEntityValid;
        #endregion

        #region Constructors

        /// <summary>
        /// Forced collection root type
        /// </summary>
        public QueueConditionCollectionDesigner(INestedDesignerHost hostControl, Func<INestedDesignerHost, Guid> getQueueConditionId, GuidGroupingContainer groupingProvider, Func<ObjectDesigner<QueueConditionCollection>, bool> isDirty, Func<ObjectDesigner<QueueConditionCollection>, bool> isValid, Func<ObjectDesigner<QueueCondition>, bool> isChildDirty, Func<ObjectDesigner<QueueCondition>, bool> isChildValid)
            : base(hostControl, isDirty, isValid, isChildDirty, isChildValid)
        {
            this.f_GetQueueConditionId = getQueueConditionId;
            this.m_GroupingProvider = groupingProvider;
            this.f_isGroupDirty = isDirty;
            this.f_isGroupValid = isValid;
            this.f_isEntityDirty = isChildDirty;
            this.f_isEntityValid = isChildValid;
        }

        /// <summary>
        /// Forced SubDesigner Type
        /// </summary>
        public QueueConditionCollectionDesigner(NestedDesigner parentDesigner, Func<INestedDesignerHost, Guid> getQueueConditionId, GuidGroupingContainer groupingProvider, Func<ObjectDesigner<QueueConditionCollection>, bool> isDirty, Func<ObjectDesigner<QueueConditionCollection>, bool> isValid, Func<ObjectDesigner<QueueCondition>, bool> isChildDirty, Func<ObjectDesigner<QueueCondition>, bool> isChildValid)
            : base(parentDesigner, isDirty, isValid, isChildDirty, isChildValid)
        {
            this.f_GetQueueConditionId = getQueueConditionId;
            this.m_GroupingProvider = groupingProvider;
            this.f_isGroupDirty = isDirty;
            this.f_isGroupValid = isValid;
            this.f_isEntityDirty = isChildDirty;
            this.f_isEntityValid = isChildValid;
        }

        /// <summary>
        /// Forced GroupedObjectCollectionDesigner
        /// </summary>
        /// <param name="parentDesigner">Parent Designer to this GroupedObjectCollectionDesigner</param>
        /// <param name="group">Specific Grouping</param>
        /// <param name="groupJoin">Object associated operator to</param>
        public QueueConditionCollectionDesigner(QueueConditionCollectionDesigner parentDesigner, GuidGrouping group, CombinationOperator groupJoin, Func<ObjectDesigner<QueueConditionCollection>, bool> isDirty, Func<ObjectDesigner<QueueConditionCollection>, bool> isValid, Func<ObjectDesigner<QueueCondition>, bool> isChildDirty, Func<ObjectDesigner<QueueCondition>, bool> isChildValid)
            : base(parentDesigner, group, groupJoin, isDirty, isValid, isChildDirty, isChildValid)
        {
            // The nested-group constructor stores only the four tests, so the id function and
            // grouping provider remain unset here. DataSourceGroupings therefore reads groupings
            // from the collection root.
            this.f_isGroupDirty = isDirty;
            this.f_isGroupValid = isValid;
            this.f_isEntityDirty = isChildDirty;
            this.f_isEntityValid = isChildValid;

        }
        #endregion

        #region Public - Virtual Methods

        protected override CombinationOperator Get_Default_Join()
        {
            // Groups and objects with no known join fall back to And.
            return CombinationOperator.And;
        }

        protected override void Set_Object_JoinData(QueueCondition obj, CombinationOperator join)
        {
            // The join for a condition is read from and written to its DecisionType alone.
            obj.DecisionType = join;
        }

        protected override CombinationOperator Get_Object_JoinData(QueueCondition obj)
        {
            return obj.DecisionType;
        }

        public override int Get_OrderedIndex(QueueCondition entity)
        {
            // Ordering is read from and written to SequenceNumber, not taken from position in the
            // collection.
            return entity.SequenceNumber;
        }

        protected override void Set_OrderedIndex(QueueCondition entity, int value)
        {
            entity.SequenceNumber = value;
        }

        #region Grouping-Required methods
        protected override void DataSourceGroupings_Remove(GuidGrouping toRemove)
        {
            // Group changes go straight to the grouping container.
            this.m_GroupingProvider.RemoveGrouping(toRemove);
        }

        protected override void DataSourceGroupings_Add(GuidGrouping toAdd)
        {
            this.m_GroupingProvider.AddGrouping(toAdd);
        }

        /// <summary>
        /// Returns the assigned GroupID or Guid.Empty
        /// </summary>
        protected override Guid GroupingID(QueueCondition entity)
        {
            // A null condition belongs to no group and maps to Guid.Empty.
            if (entity == null)
                return Guid.Empty;
            return entity.GroupingID;
        }
        #endregion

        public override ICollection<GuidGrouping> DataSourceGroupings
        {
            get
            {
                // Non-root designers defer to the collection root, so every level sees one set of
                // groupings. The root returns its provider's GuidConditionGroupings, or a new
                // empty list when it has no provider; anything added to that list is not stored.
                if (this != CollectionRoot)
                    return CollectionRoot.DataSourceGroupings;
                if (m_GroupingProvider != null)
                    return m_GroupingProvider.GuidConditionGroupings;
                return new List<GuidGrouping>();
            } }
        #endregion

        #region Handling For Empty ObjectCollectionDesigners
        protected override QueueConditionCollection Generate_This_DataSource()
        {
            // Creates an empty collection.
            QueueConditionCollection returnValue = new QueueConditionCollection();
            return returnValue;
        }

        protected override QueueCondition Generate_Child_DataSource()
        {
            // The switch reads the new condition's initial StatType and sets ValueToEvaluate to
            // "0", "00:00:00", "True" or "00:00:30" by type. A StatType not listed keeps the value
            // New produced.
            QueueCondition returnValue = Entity<QueueCondition>.New();
            switch (returnValue.StatType)
            {
                case eQueueStatType.None:
                case eQueueStatType.Immediate:
                case eQueueStatType.Overflow:
                case eQueueStatType.Callback:
                case eQueueStatType.AnyAgents:
                case eQueueStatType.Threshold:
                    returnValue.ValueToEvaluate = "0";
                    break;
                case eQueueStatType.CurrentTime:
                case eQueueStatType.Announcement:
                case eQueueStatType.QueueTime:
                case eQueueStatType.OldestCall:
                    returnValue.ValueToEvaluate = "00:00:00";
                    break;
                case eQueueStatType.ContractedCallVolume:
                    returnValue.ValueToEvaluate = "True";
                    break;
                case eQueueStatType.AverageWaitTime:
                    returnValue.ValueToEvaluate = "00:00:30";
                    break;
            }
            // The new condition gets a fresh id and GroupingData as its join. Its sequence number
            // is the current count, so adding to a collection of 3 conditions gives SequenceNumber
            // 3.
            returnValue.QueueConditionId = Guid.NewGuid();
            returnValue.DecisionType = GroupingData;
            returnValue.SequenceNumber = DataSource.Count;
            return returnValue;
        }

        protected override CombinationOperator Generate_Group_DataSource(GuidGrouping group)
        {
            // A group's join comes from its conditions. A null group, or one containing fewer than
            // two objects, gets And.
            if (group == null)
                return CombinationOperator.And;
            if (GF_Group_Contained_Objects(group).Count > 1)
            {
                // StartingCondition names the group's first condition. If a nested grouping
                // exclusive to this group contains it, that nested group's EndingCondition
                // supplies the join. For example, group {A,B,C} starting at A with nested group
                // {A,B} takes B's DecisionType; without such nesting, A's DecisionType is used.
                QueueCondition EntryCondition = GetEntityByGroupingID(group.StartingCondition);
                List<GuidGrouping> ExclusiveChildGroupings = GF_Group_Contained_Groups_Exclusive(group);
                if (ExclusiveChildGroupings.Any(g => GF_Group_Contains(g, EntryCondition)))
                {
                    return GetEntityByGroupingID(ExclusiveChildGroupings.First(g => GF_Group_Contains(g, EntryCondition)).EndingCondition).DecisionType;
                }
                // This group's join is decided from it's first object's join
                return EntryCondition.DecisionType;
            }
            return CombinationOperator.And;
        }

        protected override GroupedObjectCollectionDesigner<QueueConditionCollection, QueueCondition, GuidGrouping, CombinationOperator> Generate_Group_Designer(GuidGrouping group, CombinationOperator groupData)
        {
            // Nested designers get this designer as parent and the same four tests, so dirty and
            // valid are judged the same way at every level.
            return new QueueConditionCollectionDesigner(this, group, groupData, f_isGroupDirty, f_isGroupValid, f_isEntityDirty, f_isEntityValid);
        }
        #endregion
    }
}
